/*
 * Report output formats, implicitly numbered PDF 0, EXCEL 1 and JPG 2.
 */
namespace Pridemex.Domain.Entities
{
  public enum EnumRelTipoImpressao
  {
    PDF, EXCEL, JPG

  }
}
