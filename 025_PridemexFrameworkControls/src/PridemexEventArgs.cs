/*
 * Event arguments that carry an event name and a typed payload and can be rebuilt from a JSON
 * string with JavaScriptSerializer. The serializer creates the instance through the parameterless
 * constructor and then fills it through the public setters.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;

namespace Pridemex.Framework.Controls
{
    [Serializable]
    public class PridemexEventArgs<T> : EventArgs
    {
        private string _EventName;
        private T _Obj;

        public string EventName
        {
            get
            {
                return _EventName;
            }
            set
            {
                _EventName = value;
            }
        }

        public T Obj
        {
            get
            {
                return _Obj;
            }
            set
            {
                _Obj = value;
            }
        }

        // Create a parameterless contructor
        public PridemexEventArgs()
        {
        }

        // Create a contructor with parameters
        public PridemexEventArgs(string eventName, T obj)
        {
            EventName = eventName;
            Obj = obj;
        }

        // Parse a string into the PridemexEventArgs class
        public static PridemexEventArgs<T> Parse(string str)
        {
            // Any failure, such as malformed JSON, is swallowed and yields an empty instance with
            // a null EventName and a default Obj, so callers cannot tell a bad string from an
            // empty one.
            try
            {
                JavaScriptSerializer json = new JavaScriptSerializer();
                return json.Deserialize<PridemexEventArgs<T>>(str);
            }
            catch
            {
                return new PridemexEventArgs<T>();
            }
        }

        // Override the default ToString() method
        public override string ToString()
        {
            // Returns the base result, which is the type's name, not the event name or the
            // payload.
            return base.ToString();
        }
    }
}
