using System.IO;
using UnityEngine;

/// <summary>
/// Screen placement and file helpers. Positions are given on the 720 x 1280 design screen with its
/// origin at the bottom left; NGUI places widgets from the screen's centre.
/// </summary>
public class Util
{
    private static Util _instance = null;
    public static Util instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Util();
            }
            return _instance;
        }
    }

    /// <summary>The UI root keeps the 720 x 1280 design size, so a design unit is one NGUI unit.</summary>
    public float FixedRatio
    {
        get { return 1.0f; }
    }

    public Vector3 UserToNguiPosition(Vector3 userPosition)
    {
        return new Vector3((userPosition.x - 360.0f) * FixedRatio, (userPosition.y - 640.0f) * FixedRatio, userPosition.z);
    }

    /// <summary>
    /// The per-frame factor r with r^(60 * time) = distance: a value multiplied by r each frame at
    /// 60 frames a second covers the distance in the given seconds.
    /// </summary>
    public float getAccelRate(float distance, float time)
    {
        return Mathf.Pow(distance, 1.0f / (60.0f * time));
    }

    public bool ExistsFileDataToDataPath(string fileName)
    {
        return File.Exists(Application.persistentDataPath + "/" + fileName);
    }

    public bool ExistsFileData(string fileName)
    {
        return File.Exists(Application.temporaryCachePath + "/" + fileName);
    }

    public void CopyFile(string source, string destination)
    {
        File.Copy(source, destination, true);
    }

    /// <summary>CopyFile that first makes the destination's folder.</summary>
    public void CopyFileEx(string source, string destination)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(destination));
        File.Copy(source, destination, true);
    }
}
