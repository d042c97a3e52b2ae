/*
 * Settings contract for user accounts: login by email, password length and format, retrieval and
 * reset switches with reset frequency, required verification or question and answer, and blocking
 * after a number of failed attempts for a set time.
 */
using Pridemex.Foundation.Core.Configuration;

namespace Pridemex.Foundation.Identity
{
    public interface IUserConfig : IConfig
    {
        bool IsLoginPorEmail { get; set; }
        int TamanhoSenha { get; set; }
        string FormatoSenha { get; set; }
        bool IsPermiteRecuperarSenha { get; set; }
        bool IsRequerVerificacaoSenha { get; set; }
        bool IsRequerPerguntaResposta { get; set; }
        bool IsBloqueiaUsuario { get; set; }
        int QtdTentativaFalhaSenha { get; set; }
        int TempoBloqueio { get; set; }
        bool IsPermiteResetarSenha { get; set; }
        int FrequenciaResetarSenha { get; set; }
    }
}
