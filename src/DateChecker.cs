/// <summary>
/// The build-expiry check that GameController.Start makes before the main menu. The build's expiry
/// date is not in the source, so no date is set, and a build without one counts as expired.
/// </summary>
public class DateChecker {

	public bool isExpired() {
		return true;
	}
}
