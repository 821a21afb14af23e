/// <summary>
/// Plain holder for a selected account name and a selected path string.
/// </summary>
public class FileBrowserState
{
    public string SelectedAccount;
    public string SelectedPath;

    public FileBrowserState()
    {

    }
}
