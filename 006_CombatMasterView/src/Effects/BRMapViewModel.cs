public class BRMapViewModel : BRMapViewModelBase
{
}
