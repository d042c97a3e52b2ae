/*
 * Carries the outcome of an operation: a Status, an optional Item, an optional StackTrace and a
 * lazily created list of messages, all marked for DataContract serialization. Adding an ERRO
 * message through AddMensagem(string, status) sets Status to FALHA, and Append copies another
 * result's messages only when that result failed. Resultado<T> gives a typed view over the same
 * Item and sets SUCESSO in its item constructors. ResultadoLista<T> lets a list result be
 * enumerated directly, and both subclasses publish typeof(T) as a known type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Text;

namespace Pridemex.Framework.Base
{
    [DataContract]
    [Serializable]
    [DebuggerDisplay("Status: {Status} - Item: {Item}")]
    public class Resultado
    {
        /// <summary>
        /// Created on first read of Mensagens, so the getter never returns null, even on an
        /// instance built without running a constructor, as DataContract deserialization does.
        /// </summary>
        private List<Mensagem> mensagens;

        [DataMember]
        public List<Mensagem> Mensagens
        {
            get
            {
                if (mensagens == null)
                    mensagens = new List<Mensagem>();

                return mensagens;
            }
        }

        [DataMember]
        public StatusResultado Status { get; set; }

        [DataMember]
        public string StackTrace { get; set; }

        [DataMember]
        public object Item { get; set; }

        /// <summary>
        /// Gets the text by resource name from MensagemResource.Msg, formatted with args, and then
        /// applies AddMensagem's status rule. It returns this so calls can be chained.
        /// </summary>
        public Resultado AddResMensagem(Mensagem.StatusMensagem status, string msgName, params object[] args)
        {
            AddMensagem(MensagemResource.Msg(msgName, args), status);
            return this;
        }

        public Resultado AddMensagem(string mensagem, Mensagem.StatusMensagem status)
        {
            // Only ERRO changes Status. Other levels leave it as it is, so a FALHA set earlier is
            // never cleared here.
            if (status == Mensagem.StatusMensagem.ERRO)
                Status = StatusResultado.FALHA;

            AddMensagem(new Mensagem(mensagem, status));
            return this;
        }

        /// <summary>
        /// Adds the message without touching Status, even when the message is an ERRO.
        /// </summary>
        public Resultado AddMensagem(Mensagem m)
        {
            Mensagens.Add(m);
            return this;
        }

        public string MensagensStack
        {
            get
            {
                // Builds the status line, then one line per message, then the stack trace text
                // followed by its label.
                var msgStack = new StringBuilder();

                msgStack.AppendLine("Status do Resultado: " + Status.ToString());

                if (Mensagens != null && Mensagens.Count > 0)
                {
                    foreach (Mensagem m in Mensagens)
                    {
                        msgStack.AppendLine(m.ToString());
                    }
                }

                if (!String.IsNullOrEmpty(StackTrace))
                {
                    msgStack.AppendFormat("{0}: StackTrace original..:\r\n", StackTrace);
                
                }
                return msgStack.ToString();
            }
        }

        /// <summary>
        /// Merges failures only: a successful outro contributes neither its status nor its
        /// messages. outro must not be null.
        /// </summary>
        public Resultado Append(Resultado outro)
        {
            if (outro.Status == StatusResultado.FALHA)
            {
                this.Status = StatusResultado.FALHA;
                this.Mensagens.AddRange(outro.Mensagens);
            }

            return this;
        }

        [DataContract]
        [Serializable]
        public class Mensagem
        {
            public Mensagem(string texto, StatusMensagem status)
            {
                Texto = texto;
                Status = status;
            }

            [DataContract]
            public enum StatusMensagem
            {
                [EnumMember]
                OK = 1,
                [EnumMember]
                ALERTA = 2,
                [EnumMember]
                INFORMACAO = 3,
                [EnumMember]
                ERRO = 4
            }

            [DataMember]
            public string Texto { get; set; }
            [DataMember]
            public StatusMensagem Status { get; set; }

            public override string ToString()
            {
                return String.Format("-- Status: {0}, Texto: {1}", this.Status.ToString(), this.Texto);
            }
        }
    }

    [DataContract]
    [Serializable]
    [KnownType("GetKnownTypes")]
    [DebuggerDisplay("Status: {Status} - Item: {Item}")]
    public class Resultado<T> : Resultado
    {
        public Resultado() { }

        /// <summary>
        /// The item constructors set SUCESSO; the parameterless one leaves Status at its default
        /// value.
        /// </summary>
        public Resultado(T item)
        {
            Item = item;
            Status = StatusResultado.SUCESSO;
        }

        public Resultado(T item, string msg)
        {
            Item = item;
            Status = StatusResultado.SUCESSO;
            this.Mensagens.Add(new Resultado.Mensagem(msg, Resultado.Mensagem.StatusMensagem.OK));
        }

        [DataMember]
        public new T Item
        {
            get
            {
                return (T)base.Item;
            }
            set
            {
                base.Item = value;
            }
        }

        /// <summary>
        /// Referenced by KnownType("GetKnownTypes"), so the serializer accepts T inside the
        /// object-typed base Item.
        /// </summary>
        private static Type[] GetKnownTypes()
        {
            return new Type[] { typeof(T) };
        }
    }

    [DataContract]
    [Serializable]
    [KnownType("GetKnownTypes")]
    public class ResultadoLista<T> : Resultado<List<T>>, IEnumerable<T>
    {
        public ResultadoLista() { }

        public ResultadoLista(List<T> list)
            : base(list)
        {
        }

        /// <summary>
        /// Enumerates Item directly, so Item must be set; no list is created here.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return Item.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Item.GetEnumerator();
        }

        private static Type[] GetKnownTypes()
        {
            return new Type[] { typeof(T) };
        }
    }
}
