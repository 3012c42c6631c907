/// <summary>
/// Shield looks, saved under this class name, with the default single starter item.
/// </summary>
public class ShieldVisualModel : ItemsModel {
}
