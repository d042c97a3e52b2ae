using System;
using System.Text;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;
using Pridemex.Framework.Util;


namespace Pridemex.Framework.Base.Atributos
{
	/// <summary>
	/// Atributo que faz o aspecto de logar quando for retornado um erro de dentro do método, ou se ocorrer exceção no método.
  /// Aconselhável utilizar na camada Persistência.DAO 
	/// </summary>
	[Serializable]
	[AspectRoleDependency(AspectDependencyAction.Order, AspectDependencyPosition.Before, "ExceptionHandling")]
	[ProvideAspectRole("Tracing")]
	public sealed class AutoLogAttribute : OnMethodBoundaryAspect
	{
		/// <summary>
		/// Evento AutoLog
		/// </summary>
		public static event GetLogPathEvent GetLogPath;

		/// <summary>
		/// Nome completo do método (classe e nome).
		/// </summary>
		private string ChaveMetodo;

		public override void CompileTimeInitialize(System.Reflection.MethodBase method, AspectInfo aspectInfo)
		{
			// getter classe
			this.ChaveMetodo = method.ReflectedType.FullName + "." + method.Name;
		}

		/// <summary>
		/// Método que loga quando o resultado for falha.
		/// </summary>
		/// <param name="args"></param>
		public override void OnSuccess(MethodExecutionArgs args)
		{
			if (args.ReturnValue is Resultado)
			{
				Resultado result = (Resultado)args.ReturnValue;
				if (result.Status == StatusResultado.FALHA)
				{
					this.AppendText("Resultado Falha", result.MensagensStack);
				}
			}
		}

		/// <summary>
		/// Método que loga a exceção ocorrida no método.
		/// </summary>
		/// <param name="args"></param>
		public override void OnException(MethodExecutionArgs args)
		{
			// se ocorrer exceção no OnSuccess tb será logado
			if (args.Exception != null)
			{
				this.AppendText("Exception", this.ExceptionToString(args.Exception));
			}
			base.OnException(args);
		}

		/// <summary>
		/// Método para transformar a mensagem em texto.
		/// </summary>
		/// <param name="ex">Mensagem da exceção</param>
		/// <returns></returns>
		private string ExceptionToString(Exception ex)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(ex.Message);

			if (!string.IsNullOrEmpty(ex.StackTrace))
			{
				sb.AppendFormat("{0}: StackTrace original..:\r\n", ex.StackTrace);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Método para anexar texto no log.
		/// </summary>
		/// <param name="tipoText"></param>
		/// <param name="text"></param>
		/// <param name="args"></param>
		private void AppendText(string tipoText, string text, params string[] args)
		{
			try
			{
				//caso o método de pegar o log não foi inicializado
				if (AutoLogAttribute.GetLogPath != null)
				{
					string path = AutoLogAttribute.GetLogPath();

					if (!String.IsNullOrEmpty(path))
					{
						StringBuilder sb = new StringBuilder();
						sb.Append(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
						sb.Append(" ");
						sb.Append(tipoText);
						sb.Append(": ");
						sb.Append(this.ChaveMetodo);
						sb.Append(": ");
						sb.Append(text);
						using (var file = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate))
							Prepend(file, sb.ToString());
					}
				}
			}
			catch
			{
			}
		}

		public static void PrependString(string value, System.IO.FileStream file)
		{
			byte[] buffer = new byte[file.Length];
			while (file.Read(buffer, 0, buffer.Length) != 0) ;
			if (!file.CanWrite) throw new ArgumentException("The specified file cannot be written.", "file");
			file.Position = 0;
			byte[] preBuffer = Encoding.Unicode.GetBytes(value);
			file.SetLength(buffer.Length + preBuffer.Length);
			file.Write(preBuffer, 0, preBuffer.Length);
			file.Write(buffer, 0, buffer.Length);
		}

		public static void Prepend(System.IO.FileStream file, string value)
		{
			PrependString(value, file);
		}
	}
}
