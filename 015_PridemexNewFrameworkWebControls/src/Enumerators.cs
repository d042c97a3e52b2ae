using System;
using System.ComponentModel;

using Pridemex.NewFramework;

namespace Pridemex.NewFramework.Web.Controls
{
    #region Enumerators
    public enum EnumSelectionMode
    {
        /// <summary>
        /// The Description texts are fixed codes, not display text. Changing one breaks anything
        /// that matches on the code.
        /// </summary>
        [Description("SINGLE")]
        Single,
        [Description("MULTIPLO")]
        Multiple
    }

    /// <summary>
    /// Tipos de mensagens.
    /// </summary>
    public enum EnumMessageType
    {
        /// <summary>
        /// DisplayString holds the user-facing Portuguese label, while Description holds the code.
        /// The two are kept separate.
        /// </summary>
        [DisplayString("Indefindo")]
        [Description("UNDEFINED")]
        Indefinido,

        /// <summary>
        /// The code is spelled SUCESS on purpose. Anything matching this text must use this exact
        /// spelling.
        /// </summary>
        [DisplayString("Sucesso")]
        [Description("SUCESS")]
        Sucess,

        [DisplayString("Atenção")]
        [Description("WARNING")]
        Warning,

        [DisplayString("Informação")]
        [Description("INFO")]
        Info,

        [DisplayString("Erro")]
        [Description("ERROR")]
        Error,

        [DisplayString("Confirmação")]
        [Description("CONFIRM")]
        Confirm,
    }

    public enum EnumImageMode
    {
        /// <summary>
        /// Images come either from a file or from binary data.
        /// </summary>
        [Description("FILE")]
        File,
        [Description("BINARY")]
        Binary
    }

    /// <summary>
    /// Indica a unidade de medida do tamanho de arquivos
    /// </summary>
    public enum EnumFileSizeUnit
    {
        /// <summary>
        /// Bytes
        /// </summary>
        [Description("bytes")]
        Bytes,

        /// <summary>
        /// Kilobytes
        /// </summary>
        [Description("Kb")]
        Kilobytes,

        /// <summary>
        /// Megabytes
        /// </summary>
        [Description("Mb")]
        Megabytes
    }

    /// <summary>
    /// Indica o tipo de exibição que deve
    /// ser utilizado.
    /// </summary>
    /// <remarks>
    /// Utilize DisplayFormat quando apenas
    /// a informação deve ser exibida.
    /// Utilize MaskFormat quando a informação 
    /// também pode ser editada
    /// </remarks>
    public enum EnumMaskDisplayMode
    {
        /// <summary>
        /// Declaration order fixes the underlying values, so DisplayFormat is 0 and the default.
        /// </summary>
        DisplayFormat,
        MaskFormat
    }

    /// <summary>
    /// Indica o tipo de command a ser
    /// completado.
    /// </summary>
    public enum EnumCommandType
    {
        /// <summary>
        /// None comes first, so it is both the zero value and the default command.
        /// </summary>
        [Description("NONE")]
        None,

        [Description("NEW")]
        New,

        [Description("EDIT")]
        Edit,

        [Description("DELETE")]
        Delete,

        [Description("SELECT")]
        Select,

        [Description("CHECK")]
        Check,

        [Description("CUSTOM")]
        Custom
    }

    /// <summary>
    /// Modo de exibição do Wizard
    /// TabControl: Os steps podem ser navegados
    /// Wizard: Os steps seguem uma ordem de execução
    /// </summary>
    public enum EnumWizardMode
    {
        /// <summary>
        /// TabControl allows free navigation between steps and is the default value.
        /// </summary>
        TabControl,
        Wizard,
    }

    /// <summary>
    /// Indica o tipo de tab que será utilizado em cada step do wizard
    /// </summary>
    public enum EnumWizardTabType
    {
        Standard,
        Context
    }

    /// <summary>
    /// Indica o tipo de QuickStep
    /// </summary>
    public enum EnumQuickStepType
    {
        Step,
        View
    }
    #endregion
}
