public partial class AnimalViewModel : AnimalViewModelBase {
	
}
