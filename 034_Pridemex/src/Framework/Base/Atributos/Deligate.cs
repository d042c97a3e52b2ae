/*
 * Delegate that AutoLogAttribute calls to get its log file path.
 */
namespace Pridemex.Framework.Base.Atributos
{
	public delegate string GetLogPathEvent();
	
}
