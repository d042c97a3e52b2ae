using System.ServiceModel;
using System.Data;

namespace Pridemex.Framework.Base.Facade
{
	/// <summary>
	/// Interface do controler.
	/// </summary>
	[ServiceContract]
	public interface IFacaceCrud<T> 
	{
		/// <summary>
		/// Método para obter itens.
		/// </summary>
		/// <param name="item">Item a ser consultado.</param>
		/// <returns></returns>
		[OperationContract]
    Resultado<T> Obter(T item);

    /// <summary>
    /// Método para listar todos os itens consultado.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    ResultadoLista<T> Listar();

		/// <summary>
		/// Método para salvar item.
		/// </summary>
		/// <param name="item">Item a ser salvo.</param>
		/// <returns></returns>
    [OperationContract]
    Resultado Salvar(T item);	

		/// <summary>
		/// Método para Excluir.
		/// </summary>
		/// <param name="item">Item a Excluir.</param>
		/// <returns></returns>
    [OperationContract]
    Resultado Excluir(T item);

    /// <summary>
    /// Method to return all dataset in general table
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    DataSet GetDataSet();
	}

}
