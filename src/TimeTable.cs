/// <summary>
/// LitJson writes these public fields under their names, which are the keys the page reads.
/// </summary>
public class TimeTable
{
    //自动拆时间
    public string AutomaticDisassembly;
    //自动装时间
    public string AutomaticInstallation;
    //手动拆时间
    public string ManuallyRemove;
    //手动装时间
    public string ManualInstallation;
    //部件展示时间
    public string PartsShow;
}
