/*
 * Exposes log records through the ILogFacade contract by forwarding every save, lookup, delete and
 * list request unchanged to the injected ILogBusiness. Each method carries an AutoResult attribute
 * with a success and a failure message and adds no logic of its own, so filtering, validation and
 * persistence rest with the business layer.
 */
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Facade
{
    using System;
    using Pridemex.Foundation.Core.Aspect;

    public class LogFacade : BaseFacade, ILogFacade
    {
        /// <summary>
        /// Set once by the constructor and used by every method; the facade holds no other state.
        /// </summary>
        private readonly ILogBusiness _busLog;

        public LogFacade(ILogBusiness busLog)
        {
            _busLog = busLog;
            
        }

        [AutoResult(MessageSuccess = "Operação executada com sucesso.",
            MessageFailure = "Falha ao executar operação.")]
        public void Salvar(Log Log)
        {
            _busLog.Salvar(Log);
        }

        [AutoResult(MessageSuccess = "Registro recuperado com sucesso.",
            MessageFailure = "Falha ao recuperar registro.")]
        public Log Obter(int id)
        {
            return _busLog.Obter(id);
        }

        [AutoResult(MessageSuccess = "Operação executada com sucesso.",
            MessageFailure = "Falha ao executar operação.")]
        public void Excluir(int id)
        {
            _busLog.Excluir(id);
        }

        [AutoResult(MessageSuccess = "Registros recuperados com sucesso.",
            MessageFailure = "Falha ao recuperar registros.")]
        public IList<Log> Listar()
        {
            return _busLog.Listar();
        }

        [AutoResult(MessageSuccess = "Registros recuperados com sucesso.",
            MessageFailure = "Falha ao recuperar registros.")]
        public IList<Log> ListarPorUsuarioEData(string nomUsuario, DateTime dataInicial, DateTime dataFinal)
        {
            return _busLog.ListarPorUsuarioEData(nomUsuario, dataInicial, dataFinal);
        }

    }
}
