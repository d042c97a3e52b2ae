/*
 * Service start modes numbered 0 to 4, from Start to Disabled.
 */
namespace Pridemex.NewFramework
{
    public enum ServiceBootFlag
    {
        Start = 0,
        SystemStart = 1,
        AutoStart = 2,
        DemandStart = 3,
        Disabled = 4,
    }
}
