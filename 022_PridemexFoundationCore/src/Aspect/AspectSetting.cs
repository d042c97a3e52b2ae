/*
 * Holds process-wide switches for the aspects, each read and written under the shared Locker.
 * Enabled is the master switch for lazy loading, and Block and Unblock save and restore it around
 * a unit of work such as a committing repository call.
 */
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Aspect
{
 public static class AspectSetting
 {
  internal static readonly object Locker = new object();
  private static bool? _lastValue = null;
  private static bool _enabled = true;
  private static bool _transactionEnabled = true;
  private static bool _logEnabled = true;
  private static bool _lazyLoadEnabled = true;
  private static bool _linkedProperty = true;

  public static bool TransactionEnabled
  {
   get
   {
    lock (Locker)
    {
     return _transactionEnabled;
    }
   }
   set
   {
    lock (Locker)
    {
     _transactionEnabled = value;
    }
   }
  }

  public static bool LogEnabled
  {
   get
   {
    lock (Locker)
    {
     return _logEnabled;
    }
   }
   set
   {
    lock (Locker)
    {
     _logEnabled = value;
    }
   }
  }

  public static bool LazyLoadEnabled
  {
   get
   {
    lock (Locker)
    {
     // Reports on only when both switches are set, so Block disables lazy loading without touching
     // _lazyLoadEnabled.
     return _enabled && _lazyLoadEnabled;
    }
   }
   set
   {
    lock (Locker)
    {
     _lazyLoadEnabled = value;
    }
   }
  }

  public static bool LinkedProperty
  {
   get
   {
    lock (Locker)
    {
     return _linkedProperty;
    }
   }
   set
   {
    lock (Locker)
    {
     _linkedProperty = value;
    }
   }
  }

  public static bool Enabled
  {
   get
   {
    lock (Locker)
    {
     return _enabled;
    }
   }
   set
   {
    lock (Locker)
    {
     _enabled = value;
    }
   }
  }

  public static bool Block()
  {
   // Only the first Block since the last Unblock acts: with Enabled true it saves true, clears
   // Enabled and returns true. A nested call returns false.
   bool result = _lastValue.IsDefault();
   if (result)
   {
    _lastValue = _enabled;
    _enabled = false;
   }
   return result;
  }

  public static void Unblock()
  {
   if (_lastValue.IsNotDefault())
   {
    _enabled = _lastValue.GetValueOrDefault();
    _lastValue = null;
   }
  }
 }
}
