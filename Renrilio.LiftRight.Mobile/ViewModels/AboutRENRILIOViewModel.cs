/*
 * A view model whose only job is supplying its page's title.
 */
namespace Renrilio.LiftRight.Mobile.ViewModels
{
    public class AboutRENRILIOViewModel : BaseViewModel
    {
        public AboutRENRILIOViewModel()
        {
            Title = "About RENRILIO";
        }
    }
}
