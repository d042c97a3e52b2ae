using System;
using System.Resources;

namespace Pridemex.Framework.Base
{
    /// <summary>
    /// Singleton no qual retorna qualquer Mensagem do 'Strings.resx'
    /// no qual você pode acessar o valor do 'Keyname' através do campo 'name' do xml/class <see cref="Strings"/>
    /// Basta chamar <see cref="MensagemResource.Msg"/> no qual passa o nome do
    /// campo e os parametros da mensagem.<p/>
    /// 
    /// Em caso de erro, será exibido uma mensagem customizada.<p/>
    /// 
    /// Se caso este Type não seja este utilitário, pode-se extender a classe e aplicar
    /// em cada caso. Alem do Type, é preciso renomear <see cref="MensagemResource.Msg"/>
    /// conforme a classe extendida.
    /// </summary>
    public class MensagemResource : _MensagemResourceManager
    {
        public MensagemResource(Type t)
            : base(t)
        {
        }

        /// <summary>
        /// Never throws. Problems come back as text that callers would show as if it were the
        /// message.
        /// </summary>
        public static string Msg(string msgName, params Object[] args)
        {
            // Catches an empty key early, before ResourceManager would throw on it.
            if (String.IsNullOrEmpty(msgName))
                return "Parametro [msgName] que representa a chave a ser lida do Resources não pode ser nulo. Caso o método da Business/Facade esteja decorado com [ResultadoAuto], verifique se a Mensagem esta no Strings.resx.";

            try
            {
                // A missing key gives null, so Format throws ArgumentNullException and ends up in
                // the catch. Too few arguments for the placeholders also ends up there.
                return String.Format(Instance.GetString(msgName), args);
            }
            catch (Exception ex)
            {
                return String.Format("Exceção não tratada: {0}. A chave de nome [{1}] não encontrado no arquivo de Resources. Caso o método da Business/Facade esteja decorado com [ResultadoAuto], verifique o arquivo Strings.resx.", ex.Message, msgName);
            }
        }
    }
}
