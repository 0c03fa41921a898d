/*
 * Checks that EnableAfterDialog activates its target when DialogIsOver is posted, and does nothing
 * on a second post. Parallel tests are off for the assembly because TestGame keeps static state
 * and redirects the console.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class NotificationTests {
    [Fact]
    public void PostedNotificationReachesTheObserversHandlerWhichMayRemoveItself() {
        GameObject panel = new GameObject("panel");
        GameObject table = new GameObject("table");
        panel.AddComponent<EnableAfterDialog>().goToEnable = table;
        Engine.Frame();
        Assert.False(table.activeSelf);

        NotificationCenter.DefaultCenter.PostNotification(null, "DialogIsOver");
        Assert.True(table.activeSelf);

        table.SetActive(false);
        Engine.Frame();
        NotificationCenter.DefaultCenter.PostNotification(null, "DialogIsOver");
        Assert.False(table.activeSelf);
    }
}
