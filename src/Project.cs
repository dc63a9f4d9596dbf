/*
 * One project's name and date, as public fields read from JSON.
 */
using System;

[Serializable]
public class Project
{
    public string projectName;
    public string date;
}
