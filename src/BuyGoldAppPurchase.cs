/*
 * Sends in-app purchase requests for gold packs through the UM_InAppPurchaseManager singleton and
 * receives their results. Start initialises the manager and subscribes OnPurchaseFinished to the
 * "on_purchase_flow_finished" event. The handler branches on the product id only for successful
 * results.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuyGoldAppPurchase : MonoBehaviour {
    public static BuyGoldAppPurchase instance;
    static Dictionary<string, int> ud;

    void Awake() {
        instance = this;
    }

    void Start() {
        //Всегда Используйте это перед покупкой
        SA_Singleton<UM_InAppPurchaseManager>.instance.Init();

        //Вы можете получittь результат билинг события вот так
        SA_Singleton<UM_InAppPurchaseManager>.instance.addEventListener("on_purchase_flow_finished", OnPurchaseFinished);
    }

    //В этом обратном вызове вы получите отве от покупки
    void OnPurchaseFinished(UnionAssets.FLE.CEvent e) {
        Debug.Log("Thực hiện thanh toán");
        // The as cast gives null when the event data is not a purchase result.
        UM_PurchaseResult result = e.data as UM_PurchaseResult;

        if (result.isSuccess) {
            switch (result.product.id) {

                case "removeads":
                    break;
                case "kaka.gold.g1000":
                    break;
                case "kaka.gold.g2000":
                    break;
                case "kaka.gold.g3000":
                    break;
                case "kaka.gold.g4000":
                    break;
                case "kaka.gold.g5000":
                    break;
            }
        } else {
        }
    }


    public void BuyGoldClick(int numGold) {

        // For example, numGold 2000 builds "kaka.gold.g2000", one of the ids matched in
        // OnPurchaseFinished.
        string id = string.Format("kaka.gold.g{0}", numGold);
        SA_Singleton<UM_InAppPurchaseManager>.instance.Purchase(id);
        Debug.Log("thanh toán: " + id);
    }

}
