/*
 * Reads, validates and updates an encrypted XML parameter file that licenses a client and its
 * systems. Each public method loads the file through ObterParametro and catches every exception.
 * The exception is logged when IsLog is set and recorded as an error message, and the method
 * returns false, null or a blank object. Validation requires KeyA to match this machine's
 * registration and Key to match the hash of KeyA and the expected license. The per-system check
 * also requires an active, unexpired entry, and both checks rewrite the file afterwards.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Log;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Security
{
	public class PridemexParamBuilder : BaseBusiness, IPridemexParamBuilder
	{
		/// <summary>
		/// Path of the parameter file, fixed at construction.
		/// </summary>
		private readonly string _caminho;
		/// <summary>
		/// The same value decrypts on read and encrypts on write, so a file written here must be
		/// read with this key.
		/// </summary>
		private readonly string _key = "PARAM_FILE_KEY_PLACEHOLDER";
		private bool _isLog = true;

		public PridemexParamBuilder()
		{
			// The default constructor takes the path from the NomeParametro app setting.
			_caminho = ConfigurationManager.AppSettings["NomeParametro"].AsString();
		}

		public PridemexParamBuilder(string caminho)
		{
			_caminho = caminho;
		}

		public string Caminho
		{
			get { return _caminho; }
		}

		public bool IsLog
		{
			get { return _isLog; }
			set { _isLog = value; }
		}

		/// <summary>
		/// Returns true only when the file loads and passes ValidarParametro; any failure becomes
		/// an error message instead of an exception.
		/// </summary>
		public bool Validar()
		{
			var sucesso = false;
			try
			{
				var param = ObterParametro();
				ValidarParametro(param);
				sucesso = true;
			}
			catch (ValidatorException ex)
			{
				Log(ex.Message);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
			catch (BusinessException ex)
			{
				Log(ex.Message);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
			catch (Exception ex)
			{
				var message = StringHelper.Format("Ocorreu um erro ao validar o PARAMETRO: {0}", ex.Message);
				Log(message, ex);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}

			return sucesso;
		}

		public bool ValidarSistema(string sistema)
		{
			try
			{
				// Steps run in order: non-empty code, code present in the AuthorizationHelper
				// list, then the whole record and its matching entry. The first failure throws and
				// is turned into false plus a message below.
				if (sistema.IsEmpty())
				{
					throw new BusinessException(@"SISTEMA não informado.");
				}

				if (!AuthorizationHelper.IsSistemaDisponivel(sistema))
				{
					var message = StringHelper.Format("SISTEMA {0}: Inexistente ou inativado.", sistema);
					throw new BusinessException(message);
				}

				var param = ObterParametro();
				ValidarSistema(param, sistema);
				return true;
			}
			catch (ValidatorException ex)
			{
				Log(ex.Message);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
			catch (BusinessException ex)
			{
				Log(ex.Message);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
			catch (Exception ex)
			{
				var message = StringHelper.Format("Ocorreu um erro ao validar o PARAMETRO: {0}", ex.Message);
				Log(message, ex);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}

			return false;
		}

		/// <summary>
		/// On failure it returns a new empty PridemexParam, so only the recorded messages
		/// distinguish a failure from a blank record.
		/// </summary>
		public PridemexParam Ler()
		{
			try
			{
				var param = ObterParametro();
				return param;
			}
			catch (ValidatorException ex)
			{
				Log(ex.Message);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
			catch (BusinessException ex)
			{
				Log(ex.Message);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
			catch (Exception ex)
			{
				var message = StringHelper.Format("Ocorreu um erro ao ler o PARAMETRO: {0}", ex.Message);
				Log(message, ex);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}

			return new PridemexParam();
		}

		/// <summary>
		/// Unlike AtualizarParametro, this writes without touching DataAtualizacao.
		/// </summary>
		public void Gravar(PridemexParam param)
		{
			try
			{
				GravarParametro(param);
			}
			catch (ValidatorException ex)
			{
				Log(ex.Message);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
			catch (BusinessException ex)
			{
				Log(ex.Message);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
			catch (Exception ex)
			{
				var message = StringHelper.Format("Ocorreu um erro ao gravar o PARAMETRO: {0}", ex.Message);
				Log(message, ex);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
		}

		public string Registrar()
		{
			try
			{
				var param = ObterParametro();
				// The record must pass the "REGISTRAR" rule set before the configured register
				// produces the machine key. That key is stored as KeyA and saved, and on failure
				// the method returns null.
				param.ValidateThrow("REGISTRAR");
				var register = PridemexFactory.GetRegister();
				var keyA = register.Registrar(param.Cliente.Codigo);
				param.KeyA = keyA;
				AtualizarParametro(param);
				return keyA;
			}
			catch (ValidatorException ex)
			{
				Log(ex.Message);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
			catch (BusinessException ex)
			{
				Log(ex.Message);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
			catch (Exception ex)
			{
				var message = StringHelper.Format("Ocorreu um erro ao registrar o PARAMETRO: {0}", ex.Message);
				Log(message, ex);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}

			return null;
		}

		public void Licenciar(string keyB)
		{
			try
			{
				if (keyB.IsEmpty())
				{
					throw new BusinessException(@"LICENCA não informado.");
				}

				var param = ObterParametro();
				param.ValidateThrow("LICENCIAR");
				// KeyA must belong to this machine before keyB is compared with the license
				// computed from the client code and the stored KeyA.
				ValidateKeyA(param);
				var authorization = PridemexFactory.GetAuthorization();
				var keyC = authorization.ObterLicenca(param.Cliente.Codigo, param.KeyA);
				if (!keyC.EquivalentTo(keyB))
				{
					throw new BusinessException(@"LICENCA informada inválida.");
				}

				// Key becomes SHA-512 of KeyA + keyB, the same value ValidateKey later recomputes
				// with the expected license in place of keyB.
				param.Key = HashCrypto.EncryptTo(EnumHashCryptoType.SHA512, param.KeyA + keyB);
				param.Situacao = EnumSituacaoPridemexParam.Valido;
				AtualizarParametro(param);
			}
			catch (ValidatorException ex)
			{
				Log(ex.Message);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
			catch (BusinessException ex)
			{
				Log(ex.Message);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
			catch (Exception ex)
			{
				var message = StringHelper.Format("Ocorreu um erro ao licenciar o PARAMETRO: {0}", ex.Message);
				Log(message, ex);
				AddMensagem(EnumTipoResultado.Erro, ex.Message);
			}
		}

		private PridemexParam ObterParametro()
		{
			// Each stage has its own message: missing file, empty file, and decryption yielding
			// empty text.
			var exist = File.Exists(Caminho);
			if (!exist)
			{
				throw new BusinessException("PARAMETRO incorreto: Arquivo não encontrado.");
			}

			var conteudoArquivoCriptografado = File.ReadAllText(Caminho);
			if (conteudoArquivoCriptografado.IsEmpty())
			{
				throw new BusinessException("PARAMETRO incorreto: Arquivo em BRANCO.");
			}

			var conteudoArquivo = SymmetricCrypto.DecryptTo(conteudoArquivoCriptografado, _key);
			if (conteudoArquivo.IsEmpty())
			{
				throw new BusinessException("PARAMETRO incorreto: Não foi possível descriptografar.");
			}

			var param = XmlHelper.Deserialize<PridemexParam>(conteudoArquivo);
			return param;
		}

		private void GravarParametro(PridemexParam param)
		{
			// The record is checked against the "GRAVAR" rules before serializing, so one that
			// fails them is not written.
			param.ValidateThrow("GRAVAR");
			var conteudoArquivo = XmlHelper.Serialize(param);
			var conteudoArquivoCriptografado = SymmetricCrypto.EncryptTo(conteudoArquivo, _key);
			if (conteudoArquivoCriptografado.IsEmpty())
			{
				throw new BusinessException("PARAMETRO incorreto: Não foi possível criptografar.");
			}

			File.WriteAllText(Caminho, conteudoArquivoCriptografado);
		}

		private void AtualizarParametro(PridemexParam param)
		{
			// DataAtualizacao only moves forward. A stored time of yesterday becomes now, while a
			// stored time of tomorrow is kept as it is.
			param.DataAtualizacao = param.DataAtualizacao.ToUniversalTime() < DateTime.UtcNow ? DateTime.UtcNow : param.DataAtualizacao.ToUniversalTime();
			GravarParametro(param);
		}

		private void ValidarParametro(PridemexParam param)
		{
			try
			{
				ValidateParametro(param);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// The record is saved whether or not validation throws, so a failed check still
				// updates DataAtualizacao and keeps any status changed during validation. If
				// saving itself throws, that exception replaces the validation error.
				AtualizarParametro(param);
			}
		}

		private void ValidarSistema(PridemexParam param, string sistema)
		{
			try
			{
				ValidateParametro(param);
				// With no matching Codigo the result is null, which ValidateSistema reports as
				// unavailable.
				var paramSistema = param.Sistemas.FirstOrDefault(x => x.Codigo.EquivalentTo(sistema));
				ValidateSistema(paramSistema);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				AtualizarParametro(param);
			}
		}

		private void ValidateParametro(PridemexParam param)
		{
			if (param.IsNull())
			{
				throw new BusinessException("PARAMETRO em BRANCO.");
			}

			param.ValidateThrow();
			// KeyA is checked before Key because the expected license is derived from KeyA.
			ValidateKeyA(param);
			ValidateKey(param);
		}

		private void ValidateKeyA(PridemexParam param)
		{
			var register = PridemexFactory.GetRegister();
			var valido = register.Comparar(param.Cliente.Codigo, param.KeyA);
			if (!valido)
			{
				throw new BusinessException("CHAVE do PARAMETRO não confere com a CHAVE REGISTRADA.");
			}
		}

		private void ValidateKey(PridemexParam param)
		{
			var authorization = PridemexFactory.GetAuthorization();
			var keyC = authorization.ObterLicenca(param.Cliente.Codigo, param.KeyA);
			// Example: with KeyA "A" and expected license "L", Key must equal the SHA-512 of "AL".
			var valido = HashCrypto.EncryptTo(EnumHashCryptoType.SHA512, param.KeyA + keyC).EquivalentTo(param.Key);
			if (!valido)
			{
				throw new BusinessException("LICENCA inválida.");
			}
		}

		private void ValidateSistema(PridemexParamSistema sistema)
		{
			if (sistema.IsNull())
			{
				throw new BusinessException("SISTEMA indisponível.");
			}

			sistema.ValidateThrow();
		}

		/// <summary>
		/// When IsLog is false nothing is logged, but callers still record error messages through
		/// AddMensagem.
		/// </summary>
		private void Log(string message)
		{
			if (IsLog)
				LogHelper.Log(message);
		}

		private void Log(string message, Exception ex)
		{
			if (IsLog)
				LogHelper.Log(message, ex);
		}
	}
}
