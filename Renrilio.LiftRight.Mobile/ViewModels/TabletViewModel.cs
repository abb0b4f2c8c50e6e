/*
 * A base view model subclass with one read-only field and an empty constructor.
 */
namespace Renrilio.LiftRight.Mobile.ViewModels
{
    public class TabletViewModel : BaseViewModel
    {
        public readonly NewLiftViewModel NewLiftViewModel;

        public TabletViewModel()
        {

        }
    }
}
