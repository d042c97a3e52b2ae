/*
 * Static shortcuts over the IPridemexParamBuilder registered in the container. When none is
 * registered, reads return a blank record, writes do nothing and checks return false.
 */
using System.Diagnostics;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Security
{
	public static class PridemexParamHelper
	{
		public static PridemexParam Ler()
		{
			var instance = IoC.TryResolve<IPridemexParamBuilder>();
			return instance.IsNotNull() ? instance.Ler() : new PridemexParam();
		}

		public static void Gravar(PridemexParam param)
		{
			var instance = IoC.TryResolve<IPridemexParamBuilder>();
			if (instance.IsNotNull())
			{
				instance.Gravar(param);
			}
		}

		public static void Gravar(PridemexParam param, string caminho)
		{
			// This overload bypasses the container and writes to the given path.
			var instance = new PridemexParamBuilder(caminho);
			if (instance.IsNotNull())
			{
				instance.Gravar(param);
			}
		}

		public static bool IsValido(bool isLog = true)
		{
			// With a debugger attached, both checks return true without reading the file.
			if (Debugger.IsAttached)
				return true;

			var instance = IoC.TryResolve<IPridemexParamBuilder>();
			if (instance.IsNotNull())
			{
				// IsLog is set on the resolved instance, so it also applies to later calls if the
				// container returns the same instance.
				instance.IsLog = isLog;
				return instance.Validar();
			}

			return false;
		}

		public static bool IsSistemaValido(string sistema, bool isLog = true)
		{
			if (Debugger.IsAttached)
				return true;

			var instance = IoC.TryResolve<IPridemexParamBuilder>();
			if (instance.IsNotNull())
			{
				instance.IsLog = isLog;
				return instance.ValidarSistema(sistema);
			}

			return false;
		}
	}
}
