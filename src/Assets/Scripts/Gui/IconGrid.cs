/*
 * Keeps a UIGrid filled with pooled WorkerIcon children matching a total count, then marks the
 * first fullIcons of them as full. ShowIcons resizes before filling. A size change rebuilds the
 * icon array and resets fullIconsCount, so the fill is redrawn even when the full count is
 * unchanged.
 */
using UnityEngine;

public class IconGrid : MonoBehaviour
{
    UIGrid grid;
    UIGrid Grid
    {
        get
        {
            if (grid == null)
            {
                grid = GetComponent<UIGrid>();
            }
            return grid;
        }
    }


    public Transform iconPrefab;


    private int allIconsCount;
    /// <summary>
    /// Sentinel that no stored count, which is clamped to zero or more, can equal, so the next
    /// ShowFullIcons always redraws.
    /// </summary>
    private int fullIconsCount = -9999;
    private WorkerIcon[] icons;


    public void ShowIcons(int fullIcons, int allIcons)
    {
        this.MakeAllIcons(allIcons);
        this.ShowFullIcons(fullIcons);
    }


    private void MakeAllIcons(int count)
    {
        // Negative totals are ignored and the current icons are kept.
        if (count < 0)
        {
            return;
        }

        if (count > allIconsCount)
        {
            AddIcons(count - allIconsCount);
            allIconsCount = count;
            Grid.Reposition();
            icons = GetComponentsInChildren<WorkerIcon>();
            fullIconsCount = -9999;
        }
        else if (count < allIconsCount)
        {
            RemoveIcons(allIconsCount - count);
            allIconsCount = count;
            Grid.Reposition();
            icons = GetComponentsInChildren<WorkerIcon>();
            fullIconsCount = -9999;
        }
    }


    private void AddIcons(int count)
    {
        if (count <= 0)
        {
            return;
        }
        for (int i = 0; i < count; i++)
        {
            Transform icon = PoolManager.Pools["GuiPool"].Spawn(iconPrefab);
            icon.parent = transform;
            icon.localScale = Vector3.one;
        }
    }


    private void RemoveIcons(int count)
    {
        if (count <= 0)
        {
            return;
        }

        for (int i = 0; i < count; i++)
        {
            // Always takes the first child. Despawning moves it under the pool group, so the next
            // GetChild(0) returns a different icon.
            Transform child = transform.GetChild(0);
            child.parent = PoolManager.Pools["GuiPool"].group;
            PoolManager.Pools["GuiPool"].Despawn(child);
        }
    }


    private void ShowFullIcons(int count)
    {
        if (count == fullIconsCount)
        {
            return;
        }

        // For example, with 5 icons a count of 2 marks the first two full and the other three
        // empty. A count of -3 is stored as 0 and leaves every icon empty.
        fullIconsCount = Mathf.Max(0, count);
        int updatedCount = fullIconsCount;

        if (icons == null)
        {
            return;
        }

        foreach (WorkerIcon icon in icons)
        {
            icon.ShowFull(updatedCount > 0);
            updatedCount--;
        }

    }
}
