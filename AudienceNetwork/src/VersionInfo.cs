/*
 * Asset storing build date, time, device and count as strings, created from the editor Create
 * menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ElmeRo/VersionInfo")]
public class VersionInfo : ScriptableObject
{

    public string buildDate;
    public string buildTime;
    public string buildDevice;
    public string buildCount;
}
