using System;
using System.Net.Http;
using UnityEngine;

/// <summary>
/// Fetches saved projects from the project server.
/// </summary>
public class ProjectApi : SingletonMonoBehaviour<ProjectApi>
{
    public string serverAddress;
    private readonly HttpClient client = new();

    public void GetProjectData(string key, UserProjectPrefab prefab)
    {
        try
        {
            string json = client.GetStringAsync(serverAddress + Uri.EscapeDataString(key)).GetAwaiter().GetResult();
            prefab.UpdateProjectData(JsonUtility.FromJson<Project>(json));
        }
        catch (HttpRequestException)
        {
        }
    }
}
