/// <summary>
/// Character items; Awake sets the static i and the starter count.
/// </summary>
public class CharactersModel : ItemsModel {

	public static CharactersModel i;

	void Awake() {
		i = this;
		starterCount = GameModel.initialCharactersCount;
	}
}
