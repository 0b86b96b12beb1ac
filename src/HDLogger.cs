/*
 * Logs analytics events as single Unity console lines through one lazily created shared HDLogger.
 */
using UnityEngine;

public enum LogEventCategory { GEM }

public enum LogEventItem { PURCHASE_EQUIMENT_MATERIAL }

public enum LogEventDetail
{
    EQUIPMENT_MATERIAL_WEAPON,
    EQUIPMENT_MATERIAL_ARMOR,
    EQUIPMENT_MATERIAL_SHIELD,
    EQUIPMENT_MATERIAL_HELM,
}

/// <summary>
/// Writes the game's analytics events to the log.
/// </summary>
public class HDLogger
{
    public void Event(LogEventCategory category, LogEventItem item, LogEventDetail detail, int value)
    {
        // For example, Event(GEM, PURCHASE_EQUIMENT_MATERIAL, EQUIPMENT_MATERIAL_WEAPON, 5) logs
        // "Event: GEM / PURCHASE_EQUIMENT_MATERIAL / EQUIPMENT_MATERIAL_WEAPON / 5".
        Debug.Log("Event: " + category + " / " + item + " / " + detail + " / " + value);
    }

    public static HDLogger Instance
    {
        get
        {
            // Created on first access and reused afterwards.
            if (pInstance == null)
            {
                pInstance = new HDLogger();
            }
            return pInstance;
        }
    }
    static HDLogger pInstance = null;
}
