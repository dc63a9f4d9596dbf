/// <summary>
/// Tracks the selected entry; a new selection first calls Deselect on the old one, and
/// DeselectPrefab only drops the reference.
/// </summary>
public class UserProfileUIManager : SingletonMonoBehaviour<UserProfileUIManager>
{
    public UserProjectPrefab selectedPrefab;

    public void SelectUserPrefab(UserProjectPrefab prefab)
    {
        if (selectedPrefab != null)
            selectedPrefab.Deselect();
        selectedPrefab = prefab;
    }

    public void DeselectPrefab()
    {
        selectedPrefab = null;
    }
}
