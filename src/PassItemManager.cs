/// <summary>
/// Tracks the selected pass. SelectPassItem stores and returns the index when it is at most
/// curUnlockPass and differs from the current selection, and otherwise returns -1.
/// </summary>
public class PassItemManager : MonoSingleton<PassItemManager> {
	
	int SelectIndex = -1;
    
    public int SelectPassItem(int index)
    {
        PassDataHandle passData = DataCenter.Instance.PassData;
        if (index > passData.curUnlockPass)
        {
            return -1;
        }
        if(index != SelectIndex)
        {
            SelectIndex = index;
            return index;
        }
        return -1;
    }
	
}
