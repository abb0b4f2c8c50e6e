/*
 * A base view model whose only setup is setting the page title.
 */
namespace Renrilio.LiftRight.Mobile.ViewModels
{
    public class WhatsNewViewModel : BaseViewModel
    {
        public WhatsNewViewModel()
        {
            Title = "What's New";
        }
    }
}
