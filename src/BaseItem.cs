//an item that the player can unlock
public class BaseItem {

    public string itemName;
    public bool isLocked;
}
