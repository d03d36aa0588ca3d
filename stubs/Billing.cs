// Stand-in for the in-app billing plug-in. There is no store here: every purchase ends unpaid, and the
// "on_purchase_flow_finished" listeners get that result with the product id that was asked for.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE {
    public class CEvent {
        public object data;
    }
}

// One object per scene, found by the manager's name, so a new scene gets a new manager.
public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new() {
    public static T instance {
        get {
            GameObject manager = GameObject.Find(typeof(T).Name);
            if (manager == null) {
                manager = new GameObject(typeof(T).Name);
                manager.AddComponent<T>();
            }
            return manager.GetComponent<T>();
        }
    }
}

public class UM_InAppProduct {
    public string id;
}

public class UM_PurchaseResult {
    public bool isSuccess;
    public UM_InAppProduct product;
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager> {
    List<KeyValuePair<string, Action<UnionAssets.FLE.CEvent>>> _Listeners = new List<KeyValuePair<string, Action<UnionAssets.FLE.CEvent>>>();

    // The real plug-in connects to the store here; there is no store to connect to.
    public void Init() {
        Debug.Log("Billing: no store, purchases end unpaid");
    }

    public void addEventListener(string eventName, Action<UnionAssets.FLE.CEvent> handler) {
        _Listeners.Add(new KeyValuePair<string, Action<UnionAssets.FLE.CEvent>>(eventName, handler));
    }

    public void Purchase(string productId) {
        UnionAssets.FLE.CEvent e = new UnionAssets.FLE.CEvent();
        e.data = new UM_PurchaseResult { isSuccess = false, product = new UM_InAppProduct { id = productId } };
        foreach (KeyValuePair<string, Action<UnionAssets.FLE.CEvent>> listener in _Listeners.ToArray()) {
            if (listener.Key == "on_purchase_flow_finished") {
                listener.Value(e);
            }
        }
    }
}
