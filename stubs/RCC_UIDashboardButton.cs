// Stand-in for the car controller's dashboard, which is not to be had here: only the gear that
// lighter reads, set by the host when the player presses the gear button.
public class RCC_UIDashboardButton {
	public static int gearDirection;
}
