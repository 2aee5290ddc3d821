namespace PortableApp.ViewModels
{
    /// <summary>
    /// Type of MainViewModel.IText; nothing sets or reads its content.
    /// </summary>
    public class InfoText
    {
    }
}
