using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// Provides a software message bus abstraction which allows software subcomponents
/// to share data and physically separated components in the scene to
/// communicate and affect each other without having a direct relationship.
/// The NotificationCenter is a singleton that is created the first time the Notification Center
/// is accessed.
///
/// Notifications can be used in two scenarios for sending data.  They can have a "sender"
/// object that identifies who is sending the message.  Second they can have a Data object.
/// These fields are treated as "write-once" and are only defined as parameters to the constructor.
///
/// Sample code to create a notification and post it with NotificationCenter.PostNotification():
///
/// NotificationCenter.Notification.Create(gameObject, "ExampeNotification");
/// </summary>
public class NotificationCenter : MonoBehaviour
{
    /// <summary>
    /// The one instance every caller shares. Awake sets it for the first center to wake, and
    /// OnDestroy clears it only when the default itself is destroyed.
    /// </summary>
    private static NotificationCenter defaultCenter = null;
    /// A singleton instance object that is accessed to receive
    /// the global Notification Center instance.
    public static NotificationCenter DefaultCenter
    {
        get {
            if (defaultCenter == null)
            {
                // An existing center in the scene is preferred. A new GameObject is created only
                // when none is found.
                defaultCenter = FindObjectOfType(typeof(NotificationCenter))
                    as NotificationCenter;
                if (defaultCenter == null )
                {
                    GameObject obj =
                        new GameObject("Default Notification Center");
                    defaultCenter =
                        obj.AddComponent<NotificationCenter>();
                }
                // Only a center set through this getter is kept across scene loads. One that
                // assigned itself in Awake first is returned as it is and is not marked here.
                DontDestroyOnLoad(defaultCenter.gameObject);
            }

      return defaultCenter;
    }
    }

    void Awake()
    {
        if (defaultCenter == null)
        {
            defaultCenter = this;
        }
        else if (defaultCenter != this)
        {
            // Destroys the later center's whole GameObject, with any other components on it, so
            // only one center holds registrations.
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        // After this the list is null, so AddObserver, RemoveObserver or PostNotification on a
        // destroyed center throws.
        notifications.Clear();
        notifications = null;
        // A duplicate destroyed in Awake also gets here. The check keeps it from clearing the
        // default.
        if (defaultCenter == this)
        {
            defaultCenter = null;
        }
    }
    /// <summary>
    /// Maps a notification name to its observers, each kept once. RemoveObserver drops a name when
    /// its list empties, but pruning in PostNotification can leave an empty list behind.
    /// </summary>
    private Dictionary<string,List<GameObject>> notifications =
        new Dictionary<string,List<GameObject>>();

    /// <summary>
    /// Notification provides a loosely coupled communication of data pertaining to a
    /// named event (notification).  Since notifications are sent
    /// through the notification center, the center knows the receiver
    /// and sender objects and can send notifications and data between
    /// them without these objects being core dependent.
    /// </summary>
    public class Notification
    {
        GameObject sender;
        string name;
        Object data;

        /// <summary>
        /// Private, so instances come only from Create, and the three fields never change
        /// afterwards.
        /// </summary>
        private Notification(GameObject aSender, string aName, Object aData)
        {
            sender = aSender;
            name = aName;
            data = aData;
        }
        /* Sender object that caused this notification
         * @return A GameObject representing the object that sent the notification.
         */
        public GameObject Sender { get { return sender; } }
        ///Name of the event that caused this notification.
        public string Name { get { return name; } }
        /// <summary>
        ///Data payload attached to this notification.
        ///@return A Object representing the data included in the notification.
        /// </summary>
        public Object Data { get { return data; } }
        /// <summary>
        /// Create a new Notification with a sender, name, and no data.
        /// Use this method to create and send a notification in one call.
        /// </summary>
        ///@param aSender a GameObject, the sender of the event
        ///@param aName a name string, the name of the event
        ///@return a Notification notification instance
        public static Notification Create(GameObject aSender, string aName)
        {
            return Create(aSender, aName, null);
        }

        /// <summary>
        /// Create a new Notification with a sender, name, and data object.
        /// Use this method to create and send a notification in one call.
        /// </summary>
        ///@param aSender a GameObject, the sender of the event
        ///@param aName a name string, the name of the event
        ///@param aData the data object to be sent along with the notification
        ///@return a Notification notification instance
        public static Notification Create(
            GameObject aSender, string aName, Object aData)
        {
            Notification notification =
                new Notification(aSender, aName, aData);

            return notification;
        }
    }

    ///<summary>
    ///Registers the specified GameObject object instance to receive notifications with
    ///the specified name.  When a notification is received functions with the same
    ///signature as the notification name are called.  Functions may also specify
    ///the parameters:
    ///
    /// FunctionName()
    /// FunctionName(Notification notif)
    ///
    /// The first version will be called on receipt of a notification with the
    /// specified name.
    /// The second version will be a Notification containing the sender object, name,
    /// and data of a notification.
    /// An object registered more than once for the same name is kept only once.
    /// </summary>
    ///@param observer a GameObject to register to receive notifications
    ///@param name a String, the notification name to listen for
    public void AddObserver(GameObject observer, string name)
    {
        AddObserver(observer, name, null);
    }
    ///<summary>
    ///Registers the specified GameObject object instance to receive notifications with
    ///the specified name.
    /// </summary>
    /// <param name="observer">a GameObject to register to receive notifications</param>
    /// <param name="name">a String, the notification name to listen for</param>
    /// <param name="sender">Not used</param>
    private void AddObserver(GameObject observer, string name, GameObject sender)
    {
        string errorMessage = null;
        // A null or empty name is only logged, and nothing is registered.
        if (string.IsNullOrEmpty(name))
        {
            errorMessage =
                "Null name specified for notification in AddObserver.";
        }

        if (errorMessage != null)
        {
            Debug.Log(errorMessage);
            return;
        }
        if (!notifications.ContainsKey(name))
        {
            notifications.Add(name, new List<GameObject>());
        }
        List<GameObject> notifyList = notifications[name];
        if (!notifyList.Contains(observer))
        {
            // A null observer is stored too, and is pruned on the next post of that name.
            notifyList.Add(observer);
        }

    }
    /// <summary>
    /// Pass keepAsLast when removing from inside a handler of the same name. Removing at once would
    /// change the list PostNotification is iterating, and its foreach would throw. The deferred
    /// removal runs next frame, so the observer still gets posts of that name for the rest of this
    /// frame.
    /// </summary>
    public void RemoveObserver(GameObject observer, string name, bool keepAsLast)
    {
        if (keepAsLast)
        {
            // The coroutine runs on this center, so the removal never happens if the center is
            // destroyed or deactivated before the next frame.
            StartCoroutine(RemoveObserverCoroutine(observer, name));
        }
        else
        {
            RemoveObserver(observer, name);
        }
    }
    public IEnumerator RemoveObserverCoroutine(GameObject observer, string name)
    {
        // Yielding a plain value waits one frame before removing.
        yield return 0;
        RemoveObserver(observer, name);
    }
    public void RemoveObserver(GameObject observer, string name)
    {
        // A null name makes ContainsKey throw. An unknown name is ignored.
        if (!notifications.ContainsKey(name))
        {
            return;
        }
        List<GameObject> notifyList = notifications[name];
        if (notifyList != null)
        {
            if (notifyList.Contains(observer))
            {
                notifyList.Remove(observer);
            }
            // An empty list is dropped, so a later post of that name logs "not found" and sends
            // nothing.
            if (notifyList.Count == 0)
            {
                notifications.Remove(name);
            }
        }
    }
    ///<summary>
    /// Post the specified notification with no data payload.
    ///</summary>
    ///@param aSender a GameObject the object that is posting the notification
    ///@param aName a String containing the notification name
    public void PostNotification(GameObject aSender, string aName)
    {
        PostNotification(aSender, aName, null);
    }
    ///<summary>
    /// Post the specified notification with the specified data payload.
    ///</summary>
    ///@param aSender a GameObject the object that is posting the notification
    ///@param aName a String containing the notification name
    ///@param aData Object containing data
    public void PostNotification(GameObject aSender, string aName, Object aData)
    {
        PostNotification(Notification.Create(aSender, aName, aData));
    }
    ///<summary>
    /// Post the specified notification with the specified data payload.
    ///</summary>
    ///@param notification The notification to post.
    public void PostNotification(Notification aNotification)
    {
        string errorMessage = null;
        // Posting a name with no registered observers is logged every time and otherwise does
        // nothing.
        if (string.IsNullOrEmpty(aNotification.Name))
        {
            errorMessage = "Null name sent to PostNotification.";
        }
        else if (!notifications.ContainsKey(aNotification.Name))
        {
            errorMessage = "Notify list not found in PostNotification.";
        }
        else if (notifications[aNotification.Name] == null)
        {
            errorMessage = "Notify list not found in PostNotification.";
        }

        if (errorMessage != null)
        {
            Debug.Log(errorMessage);
            return;
        }
        // Destroyed observers compare equal to null through Unity's overloaded ==. They are
        // collected here and removed after the loop, because removing inside the foreach would
        // throw.
        List<GameObject> staleTargets = new List<GameObject>();
        List<GameObject> notifyList = notifications[aNotification.Name];
        foreach (var target in notifyList)
        {
            if (target == null)
            {
                staleTargets.Add(target);
            }
            else
            {
                // Calls the method named after the notification on every component of the target.
                // DontRequireReceiver lets targets without such a method pass silently. A handler
                // that synchronously adds or removes observers of this name breaks the foreach.
                target.SendMessage(aNotification.Name, aNotification,
                    SendMessageOptions.DontRequireReceiver);
            }
        }
        foreach (var target in staleTargets)
        {
            notifyList.Remove(target);
        }
    }
}
