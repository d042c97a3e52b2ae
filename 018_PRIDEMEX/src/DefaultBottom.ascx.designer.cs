public partial class MasterPages_DefaultBottom
{
    protected global::MasterPages_DefaultTopMenu menub;
}
