public partial class MatchedWayViewModel : MatchedWayViewModelBase {
	
}
