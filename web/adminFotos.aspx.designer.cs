public partial class adminFotos {
    public new MasterPage Master { get { return (MasterPage)base.Master; } }
}
