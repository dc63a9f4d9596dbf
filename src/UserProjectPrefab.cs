/*
 * Shows one project's name and date as a clickable list entry, and clicking it toggles between
 * selected and deselected. Selecting recolors the entry and reports it to UserProfileUIManager.
 * For registered users, selecting also asks ProjectApi for the project's data and deselecting
 * clears projectData. UpdateProjectData lets other code replace projectData after the entry was
 * filled by AssignProjectData.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UserProjectPrefab :  MonoBehaviour,IPointerClickHandler
{
    public Project projectData;

    public TMP_Text projectNameText;
    public TMP_Text projectDateText;
    public Image prefabImage;
    public Color selectedColor;
    public Color defaultColor;
    public Color defaultTextColor;
    /// <summary>
    /// Tracks whether the entry is selected, so OnPointerClick can decide which way to toggle.
    /// </summary>
    private bool isSelected = false;

    public void AssignProjectData(Project newProjectData)
    {
        projectData = newProjectData;
        projectNameText.text = newProjectData.projectName;
        projectDateText.text = newProjectData.date;
    }

    public void Select()
    {
        // The request key is built from the displayed texts, so AssignProjectData must have run
        // first; a name "Alpha" and date text "D1" give the key "Alpha-D1".
        if (UserManager.instance.currentUserType == UserType.Registered)
            ProjectApi.instance.GetProjectData(projectNameText.text + "-" + projectDateText.text, this);
        prefabImage.color = selectedColor;
        isSelected = true;
        projectNameText.color = Color.white;
        projectDateText.color = Color.white;
        UserProfileUIManager.instance.SelectUserPrefab(this);
    }

    public void Deselect()
    {
        // Only registered users clear projectData here, because only they fetch it again on the
        // next Select; guest entries keep the data passed to AssignProjectData.
        if (UserManager.instance.currentUserType == UserType.Registered)
            projectData = null;
        prefabImage.color = defaultColor;
        isSelected = false;
        UserProfileUIManager.instance.DeselectPrefab();
        projectNameText.color = defaultTextColor;
        projectDateText.color = defaultTextColor;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A click on a selected entry deselects it, and a click on any other entry selects it.
        if (isSelected)
        {
            Deselect();
            return;
        }

        Select();

    }

    public void UpdateProjectData(Project newProjectData)
    {
        projectData = newProjectData;
    }
}
