/*
 * Represents a natural person as an extension of Pessoa, stored against the CCPess table, and adds
 * CPF values and a set of identity documents. The CPF and complementary-data properties are plain
 * backing fields. The document properties are read-only getters that fill their field on first
 * read and reuse it afterwards. Each document getter takes its document from the inherited
 * Documentos collection when the entity has a positive Id and the collection has items, and
 * otherwise creates an empty document. RA, TE, Conselho and NIS also add that new empty document
 * to Documentos, while CNH, CTPS, PIS and RG do not.
 */
using System;
using System.ComponentModel;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Core.Util;
using Pridemex.NewFramework;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    [Table("CCPess")]
    public class PessoaFisica : Pessoa
    {
        #region Mapeadas

        #region "CPF"

        /// <summary>
        /// Raw CPF, paired through LinkedProperty with CpfFormatado under the same
        /// Constantes.MascaraCpf mask; nothing in this class copies one value into the other, so
        /// each setter stores only its own field.
        /// </summary>
        private string _cpf;
        [NotMapped]
        [Description("Cpf")]
        [LinkedProperty("CpfFormatado", Constantes.MascaraCpf)]
        public string Cpf
        {
            get { return _cpf; }
            set { _cpf = value; }
        }

        /// <summary>
        /// Masked form of the CPF; like Cpf it carries NotMapped, so the entity mapping gives it no
        /// column of its own.
        /// </summary>
        private string _cpfFormatado;
        [NotMapped]
        [Description("Cpf")]
        [MaskFormat(Constantes.MascaraCpf)]
        [LinkedProperty("Cpf", Constantes.MascaraCpf)]
        public string CpfFormatado
        {
            get { return _cpfFormatado; }
            set { _cpfFormatado = value; }
        }
        #endregion "CPF"

        /// <summary>
        /// The getter returns this field as stored, so it stays null until something assigns it.
        /// </summary>
        private PessoaFisicaDado _pessoaFisicaDado;

        /// <summary>
        /// Informações complementares da pessoa física
        /// </summary>
        [NotMapped]
        [LazyLoad("PessoaFisicaDado")]
        public virtual PessoaFisicaDado PessoaFisicaDado
        {
            get { return _pessoaFisicaDado; }

            set { _pessoaFisicaDado = value; }
        }

        #endregion "Mapeadas"

        #region Auxiliares

        #region Documentos

        private DocumentoCNH _cnh;

        [NotMapped]
        [Description("CNH")]
        public DocumentoCNH CNH
        {
            get
            {
                // The document is resolved only once, and later reads return the same instance
                // even if Documentos changes afterwards, because there is no setter to reset the
                // field.
                if (_cnh.IsNull())
                {
                    // An entity with Id 0 or less always gets a fresh document: for example, Id 0
                    // with a CNH already in Documentos still yields a new, empty DocumentoCNH
                    // here.
                    if (Id > 0 && Documentos.HasItems())
                    {
                        this._cnh = DocumentoHelper.ObterDocumento<DocumentoCNH>(Documentos);
                    }
                    else
                    {
                        // This empty CNH lives only in the field and is not added to Documentos,
                        // so code that reads Documentos will not see it or any values set on it.
                        _cnh = new DocumentoCNH();
                    }
                }

                return _cnh;
            }
        }

        private DocumentoCTPS _ctps;

        [NotMapped]
        [Description("CTPS")]
        public DocumentoCTPS CTPS
        {
            get
            {
                if (_ctps.IsNull())
                {
                    if (Id > 0 && Documentos.HasItems())
                    {
                        this._ctps = DocumentoHelper.ObterDocumento<DocumentoCTPS>(Documentos);
                    }
                    else
                    {
                        _ctps = new DocumentoCTPS();
                    }
                }

                return _ctps;
            }
        }

        private DocumentoPIS _pis;

        [NotMapped]
        [Description("PIS")]
        public DocumentoPIS PIS
        {
            get
            {
                if (_pis.IsNull())
                {
                    if (Id > 0 && Documentos.HasItems())
                    {
                        this._pis = DocumentoHelper.ObterDocumento<DocumentoPIS>(Documentos);
                    }
                    else
                    {
                        _pis = new DocumentoPIS();
                    }
                }

                return _pis;
            }
        }

        private DocumentoRA _ra;

        [NotMapped]
        [Description("RA")]
        public DocumentoRA RA
        {
            get
            {
                if (_ra.IsNull())
                {
                    if (Id > 0 && Documentos.HasItems())
                    {
                        this._ra = DocumentoHelper.ObterDocumento<DocumentoRA>(Documentos);
                    }
                    else
                    {
                        _ra = new DocumentoRA();
                        // The new RA is both cached and placed in Documentos, so code that walks
                        // Documentos sees the same instance that edits through RA change.
                        DocumentoHelper.Adicionar(this.Documentos, _ra);
                    }
                }

                return _ra;
            }
        }

        private DocumentoRG _rg;

        [NotMapped]
        [Description("RG")]
        public DocumentoRG RG
        {
            get
            {
                if (_rg.IsNull())
                {
                    if (Id > 0 && Documentos.HasItems())
                    {
                        this._rg = DocumentoHelper.ObterDocumento<DocumentoRG>(Documentos);
                    }
                    else
                    {
                        _rg = new DocumentoRG();
                    }
                }

                return _rg;
            }
        }

        private DocumentoTE _te;

        [NotMapped]
        [Description("TE")]
        public DocumentoTE TE
        {
            get
            {
                if (_te.IsNull())
                {
                    if (Id > 0 && Documentos.HasItems())
                    {
                        this._te = DocumentoHelper.ObterDocumento<DocumentoTE>(Documentos);
                    }
                    else
                    {
                        _te = new DocumentoTE();
                        DocumentoHelper.Adicionar(this.Documentos, _te);
                    }
                }

                return _te;
            }
        }

        private DocumentoConselho _conselho;

        [NotMapped]
        [Description("Conselho de Classe")]
        public DocumentoConselho Conselho
        {
            get
            {
                if (_conselho.IsNull())
                {
                    if (Id > 0 && Documentos.HasItems())
                    {
                        this._conselho = DocumentoHelper.ObterDocumento<DocumentoConselho>(Documentos);
                    }
                    else
                    {
                        _conselho = new DocumentoConselho();
                        DocumentoHelper.Adicionar(this.Documentos, _conselho);
                    }
                }

                return _conselho;
            }
        }

        private DocumentoNIS _nis;

        [NotMapped]
        [Description("NIS")]
        public DocumentoNIS NIS
        {
            get
            {
                if (_nis.IsNull())
                {
                    if (Id > 0 && Documentos.HasItems())
                    {
                        this._nis = DocumentoHelper.ObterDocumento<DocumentoNIS>(Documentos);
                    }
                    else
                    {
                        _nis = new DocumentoNIS();
                        // As with RA, TE and Conselho, the cached NIS and the entry added to
                        // Documentos are one shared object.
                        DocumentoHelper.Adicionar(this.Documentos, _nis);
                    }
                }

                return _nis;
            }
        }

        #endregion Documentos

        #endregion Auxiliares
    }
}
