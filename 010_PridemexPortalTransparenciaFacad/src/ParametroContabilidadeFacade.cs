/*
 * Gives read-only access to ParametroContabilidade records: fetch one by id, list all, or look one
 * up by an exercicio number and a param string. Each call is forwarded unchanged to the injected
 * business object under an AutoResult attribute with retrieval messages.
 */
namespace Pridemex.PortalTransparencia.Facade
{
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Aspect;
    using System.Collections.Generic;
    using Pridemex.PortalTransparencia.Contract;
    using Pridemex.PortalTransparencia.Entities;
    using PostSharp.Aspects;
    using PostSharp.Extensibility;

    public class ParametroContabilidadeFacade : BaseFacade, IParametroContabilidadeFacade
    {
        /// <summary>
        /// Assigned only in the constructor and read by every method.
        /// </summary>
        private readonly IParametroContabilidadeBusiness _bus;

        public ParametroContabilidadeFacade(IParametroContabilidadeBusiness bus)
        {
            _bus = bus;
        }

        [AutoResult(MessageSuccess = "Registro recuperado com sucesso.",
            MessageFailure = "Falha ao recuperar registro.")]
        public ParametroContabilidade Obter(int id)
        {
            return _bus.Obter(id);
        }

        [AutoResult(MessageSuccess = "Registros recuperados com sucesso.",
            MessageFailure = "Falha ao recuperar registros.")]
        public IList<ParametroContabilidade> Listar()
        {
            return _bus.Listar();
        }

        [AutoResult(MessageSuccess = "Registro recuperado com sucesso.",
            MessageFailure = "Falha ao recuperar registro.")]
        public ParametroContabilidade ObterPorParam(int exercicio, string param) 
        {
            return _bus.ObterPorParam(exercicio, param);
        }

    }
}
