/*
 * Serializable holder pairing an integer Value with Type and Format strings.
 */
namespace Pridemex.NewFramework.Web.Controls
{
    [System.Serializable]
    [System.ComponentModel.ToolboxItem(false)]
    public class Mask
    {
        public int Value { get; set; }
        public string Type { get; set; }
        public string Format { get; set; }
    }
}
