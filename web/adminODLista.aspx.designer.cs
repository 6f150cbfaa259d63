public partial class adminODLista {
    public new MasterPage Master { get { return (MasterPage)base.Master; } }
}
