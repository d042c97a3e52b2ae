public partial class EmConstrucao
{
}
