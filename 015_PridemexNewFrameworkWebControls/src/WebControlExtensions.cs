/*
 * Extension methods that set the numeric limits of an ASPxSpinEdit from a precision string, copy
 * an uploaded file into a QuickUploadFile and save its bytes, and set an input mask based on
 * whether a value is required.
 */
using System.Linq;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxUploadControl;
using Pridemex.NewFramework;

namespace Pridemex.NewFramework.Web.Controls
{
    public static class WebControlExtensions
    {
        #region ASPxSpinEdit

        public static void SetPrecision(this ASPxSpinEdit control, string precision, bool negative = false)
        {
            var values = precision.SplitWith("|");
            var rangeMax = control.MaxValue;
            var rangeMix = control.MinValue;
            // A MinValue or MaxValue already set to a nonzero value counts as an existing range.
            // Such values are kept when they are tighter than the computed bounds.
            var hasRange = rangeMax != (decimal)0 || rangeMix != (decimal)0;
            if (values.HasItems())
            {
                // The first piece is the digit count and the last is the count of decimal places.
                // For example, pieces 5 and 2 with Pow as a power give maxValue 100000 - 1/100 =
                // 99999.99. MaxLength is then 5 + 2 + 1 = 8, plus 1 more when negative.
                var tamanho = (values.Count() > 0) ? values.FirstOrDefault().ToInt() : 0;
                var decimalPrecision = (values.Count() > 1) ? values.LastOrDefault().ToInt() : 0;
                var isInteiro = decimalPrecision == 0;

                var max = 10M.Pow(tamanho);
                var min = 10M.Pow(decimalPrecision);
                var maxValue = max - (1 / min);

                var value = negative ? -maxValue : 0;
                var maxLength = isInteiro ? tamanho : tamanho + decimalPrecision + 1;

                control.DecimalPlaces = decimalPrecision;
                // When negatives are not allowed, value is 0, so an existing negative minimum such
                // as -10 is raised to 0. An existing maximum of 500 stays because it is below
                // 99999.99.
                control.MinValue = hasRange && rangeMix > value ? rangeMix : value;                
                control.MaxValue = hasRange && rangeMax < maxValue ? rangeMax : maxValue;
                
                control.MaxLength = negative ? maxLength + 1 : maxLength;
                control.NumberType = isInteiro ? SpinEditNumberType.Integer : SpinEditNumberType.Float;
            }
            else
            {
                // With no precision pieces, limits change only when negatives are off. The minimum
                // becomes at least zero, and an unset maximum becomes decimal.MaxValue.
                if (!negative)
                {
                    control.MinValue = decimal.Zero > rangeMix ? decimal.Zero : rangeMix;
                    control.MaxValue = rangeMax == decimal.Zero ? decimal.MaxValue : rangeMax;
                }
            }
        }

        #endregion ASPxSpinEdit

        #region UploadFile

        /// <summary>
        /// Maps each property of the DevExpress UploadedFile onto a new QuickUploadFile.
        /// </summary>
        public static QuickUploadFile ToQuickUploadFile(this UploadedFile value)
        {
            var quickUploadFile = new QuickUploadFile();
            quickUploadFile.FileBytes = value.FileBytes;
            quickUploadFile.FileName = value.FileName;
            quickUploadFile.Content = value.FileContent;
            quickUploadFile.ContentLength = value.ContentLength;
            quickUploadFile.ContentType = value.ContentType;
            quickUploadFile.IsValid = value.IsValid;

            return quickUploadFile;
        }

        public static void SaveAs(this QuickUploadFile value, string fileName)
        {
            value.SaveAs(fileName, true);
        }

        /// <summary>
        /// allowOverwrite true writes the bytes with WriteAllBytes. false appends them to the file
        /// with AppendAllBytes.
        /// </summary>
        public static void SaveAs(this QuickUploadFile value, string fileName, bool allowOverwrite)
        {
            if (allowOverwrite)
            {
                FileHelper.WriteAllBytes(fileName, value.FileBytes);
            }
            else
            {
                FileHelper.AppendAllBytes(fileName, value.FileBytes);
            }
        }

        #endregion UploadFile

        #region IMaskControl

        public static void SetMask(this IMaskControl control, string mask)
        {
            control.SetMask(mask, control.IsRequired);
        }

        /// <summary>
        /// In both branches every 9 in the mask becomes 0. A required field then gets the whole
        /// mask in upper case, and an optional one gets it in lower case.
        /// </summary>
        public static void SetMask(this IMaskControl control, string mask, bool isRequired)
        {
            if (isRequired)
            {
                mask = mask.ReplaceWith("9", "0");
                mask = mask.ToUpper();
            }
            else
            {
                mask = mask.ReplaceWith("9", "0");
                mask = mask.ToLower();
            }

            control.Mask = mask;
        }

        #endregion IMaskControl
    }
}
