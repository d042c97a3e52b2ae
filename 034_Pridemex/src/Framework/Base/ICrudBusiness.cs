using System.Collections.Generic;

namespace Pridemex.Framework.Base
{
	// interface para diversos métodos de ICrud
  public interface ICrudBusiness<T>
  {

		Resultado Salvar(T item);

    List<T> Listar();

		T Obter(T item);

    Resultado Excluir(T item);

  }
}
