/// <summary>
/// Trail items; Awake sets the static i and the starter count.
/// </summary>
public class TrailsModel : ItemsModel {

	public static TrailsModel i;

	void Awake() {
		i = this;
		starterCount = GameModel.initialTrailsCount;
	}
}
