using System.Collections.Generic;

namespace Pridemex.Framework.Base
{
	// interface para diversos métodos de ICrud
  public interface ICrudDao<T>
  {
	
		void Salvar(T item);

    List<T> Listar();

		T Obter(T item);

    void Excluir(T item);

  }
}
