public partial class PikachuGameViewModel : PikachuGameViewModelBase {
	
}
