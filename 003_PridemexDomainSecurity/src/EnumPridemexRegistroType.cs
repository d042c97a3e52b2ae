/*
 * Lists the two storage places a license key can be kept, plus None.
 */
namespace Pridemex.Domain.Security
{
    public enum EnumPridemexRegistroType
    {
        None = 0,
        WinRegistry = 1,
        File = 2,
    }
}
