/*
 * Fetches a project by key from the server, blocking on the reply, and passes the parsed project
 * to the entry; HTTP failures, wrapped in AggregateException by Result, are swallowed.
 */
using System;
using System.Net.Http;
using UnityEngine;

public class ProjectApi : SingletonMonoBehaviour<ProjectApi>
{
    public string serverAddress;
    private readonly HttpClient client = new();

    public void GetProjectData(string key, UserProjectPrefab prefab)
    {
        try
        {
            prefab.UpdateProjectData(JsonUtility.FromJson<Project>(client.GetStringAsync(serverAddress + Uri.EscapeDataString(key)).Result));
        }
        catch (AggregateException)
        {
        }
    }
}
