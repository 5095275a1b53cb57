/*
 * Drives in-app purchases through Unity IAP and turns completed purchases into in-game rewards.
 * Start hides the wait overlay and runs UpdateEnable, which checks reachability and waits 0.1 s.
 * If the device is online and the static store controller is still null, it registers seven
 * products and calls UnityPurchasing.Initialize with this object as the listener. Buy or
 * BuyProductID shows the overlay and starts a purchase; the store later answers through
 * ProcessPurchase or OnPurchaseFailed, and both hide the overlay. ProcessPurchase hands the
 * product id to PuchaseSuccess, which grants ad removal or diamonds. The controller and extension
 * provider are static, so initialization is shared by all Pay instances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using LitJson;
using System;
using UnityEngine.UI;

public class Pay : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Awake assigns this only for the first instance; a later instance leaves it pointing at the
    /// first one.
    /// </summary>
    public static Pay instance;
    public StoreDiamond m_StoreTopUp;
    public StoreCardRoll m_StoreCardRoll;

    public GameObject objHintForBuyDiamond;
    public Text txDiamondCount;
    //如果经过点击是否记录
    private bool ifRecord = false;
    /// <summary>
    /// Optional overlay shown while a purchase is pending; SetWaitObjState skips it when it is
    /// unassigned.
    /// </summary>
    public GameObject waitGameObject;

    #region 写入内购数据
    //ProductIDConsumable  消耗性产品
    //ProductIDNonConsumable  非消耗性产品
    //ProductIDSubscription 订阅产品
    public static string kProductIDConsumable = "consumable";

    public static string kProductIDNonConsumable = "nonconsumable";

    public static string kProductIDSubscription = "subscription";

    // 这些是GooglePlayStore的订阅产品ID
    // 设置与第二个名字一样的
    // (出于“区域设置”的管理目的(?))
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";
    #endregion


    //初始化已执行。OnInitilized（） 一次达到的成功和OnInitializeFailed（）一次达到不成功。
    private static IStoreController m_StoreController;          // 实现通用的商店功能，像大多数平台上的那样(初始化,产品购买)
    /// <summary>
    /// Both static fields are filled together in OnInitialized, and IsInitialized requires both to
    /// be non-null.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider; // 商店扩展的特定平台的功能，如控制交付失败的API (Apple) ，可使用它。

    /// <summary>
    /// Refreshed by CheckNet before initialization and before each purchase; it reflects only
    /// reachability at that moment.
    /// </summary>
    private bool PurchaseAvailable = false;     // 可用内购，主要检测是否连接网络

    //以产品ID为键的字典
    private static Dictionary<string, int> gi = new Dictionary<string, int>();

    //设置产品ID
    string[] product = new string[7]{ "voucher_ad", "DallaRel_diamond_01", "DallaRel_diamond_02", "DallaRel_diamond_03", "DallaRel_diamond_04", "DallaRel_diamond_05", "DallaRel_diamond_06"};

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    void Log(string t)
    {
    }

    void Start()
    {
        SetWaitObjState(false);
        StartCoroutine(UpdateEnable());
    }

    public IEnumerator UpdateEnable()
    {
        CheckNet();
        // Because m_StoreController is static, a later Pay instance that finds it already set
        // skips initialization.
        yield return new WaitForSeconds(0.1f);
        if (PurchaseAvailable && m_StoreController == null)
        {
            InitializePurchasing();
        }
    }
    //检测网络
    void CheckNet()
    {
        // Any reachability other than NotReachable, carrier or local network, counts as available;
        // store access itself is not tested here.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            PurchaseAvailable = false;
        }
        else
        {
            PurchaseAvailable = true;
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());//生成一个标准的内购模型。

        // product[0] is registered as NonConsumable, a one-time purchase the store can restore,
        // while product[1] to product[6] are Consumable and can be bought repeatedly. Each id is
        // the same string on the Apple App Store and Google Play.
        builder.AddProduct(product[0], ProductType.NonConsumable, new IDs    //产品id写入，类型，名字等等
        {
            { product[0], AppleAppStore.Name },
            { product[0], GooglePlay.Name },
        });

        builder.AddProduct(product[1], ProductType.Consumable, new IDs    //产品id写入，类型，名字等等
        {
            { product[1], AppleAppStore.Name },
            { product[1], GooglePlay.Name },
        });
        builder.AddProduct(product[2], ProductType.Consumable, new IDs    //产品id写入，类型，名字等等
        {
            { product[2], AppleAppStore.Name },
            { product[2], GooglePlay.Name },
        });
        builder.AddProduct(product[3], ProductType.Consumable, new IDs    //产品id写入，类型，名字等等
        {
            { product[3], AppleAppStore.Name },
            { product[3], GooglePlay.Name },
        });
        builder.AddProduct(product[4], ProductType.Consumable, new IDs    //产品id写入，类型，名字等等
        {
            { product[4], AppleAppStore.Name },
            { product[4], GooglePlay.Name },
        });
        builder.AddProduct(product[5], ProductType.Consumable, new IDs    //产品id写入，类型，名字等等
        {
            { product[5], AppleAppStore.Name },
            { product[5], GooglePlay.Name },
        });
        builder.AddProduct(product[6], ProductType.Consumable, new IDs    //产品id写入，类型，名字等等
        {
            { product[6], AppleAppStore.Name },
            { product[6], GooglePlay.Name },
        });


        // Initialization is asynchronous; its result arrives in OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }
    /// <summary>
    /// 初始化完成判断
    /// </summary>
    /// <returns></returns>
    bool IsInitialized()
    {
        // 只有当这两个过程都被初始化时，才认为Purchasing已经初始化
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    public void BuyConsumable()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable);
    }


    public void BuyNonConsumable()
    {
        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDNonConsumable);
    }


    public void BuySubscription()
    {
        // Buy the subscription product using its the general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDSubscription);
    }
    /// <summary>
    /// 根据ID加载相应的产品ID购买
    /// </summary>
    /// <param name="Id"></param>
    public void Buy(int Id)
    {
        string str = string.Empty;
        // Id indexes product: 0 is voucher_ad and 1 to 6 are the diamond packs. An Id of 7 or more
        // does nothing, with no overlay and no purchase.
        if (Id < product.Length)
        {
            str = product[Id];
            BuyProductID(str);
        }
    }
    public void BuyProductID(string productId)
    {
        // Set before the checks; it is cleared in the not-initialized branch, in OnPurchaseFailed
        // and at the end of PuchaseSuccess.
        ifRecord = true;
        // 购买指定的商品，等待确认(ProcessPurchase) 或失败 ( OnPurchaseFailed).
        CheckNet();
        // Reachability is checked again, so going offline after initialization blocks the
        // purchase.
        if (PurchaseAvailable && IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            // WithID yields null for an id that was not registered, and availableToPurchase is
            // false when the store reports the product unavailable.
            if (product != null && product.availableToPurchase)
            {
                Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));//日志
                                                                                                     // ... 异步购买 OnInitialized()处理剩下的

                SetWaitObjState(true);
                // InitiatePurchase returns at once; the overlay stays visible until
                // ProcessPurchase or OnPurchaseFailed hides it.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");//日志
                SetWaitObjState(false);
            }
        }
        else
        {
            Log("BuyProductID FAIL. Not initialized.");
            SetWaitObjState(false);
            ifRecord = false;
        }
    }
    public void RestorePurchases()
    {
        // 如又想要又没有的消耗品，如果政策确实如此，你可以进一步一个恢复购买功能
        //如果你用的trivialDrum或Consumable产品必须有一个恢复购买。

        // If Purchasing has not yet been set up ...
       
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or entering an error state.
            Log("RestorePurchases FAIL. Not initialized.");
            // Without initialization there is no extension provider to restore through, so the
            // method stops here.
            SetWaitObjState(false);
            return;
        }
        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Log("RestorePurchases started ...");
            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // 响应：这是不正确的，只会弹出一个指示商店正在操作的Storekit(IMGuiInputField popup 和 ThrobberView)。。
                //这部分捕获这个事件了。“result”将只是真实出现/错误响应。
                Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");//日志
            });
        }
        else
        {
            SetWaitObjState(false);
            // 现在为非信用卡 - 订阅系统平台 此过程是不相关的，这是因为
            // 事务和订阅是存储时自动恢复。
            Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);//日志
        }
    }
    //
    // --- IStoreListener  
    //
    //成功初始化后回调
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        //方便日志显示
        Log("OnInitialized: PASS");//日志

        //成功之后赋值
        m_StoreController = controller;
        // Setting both fields makes IsInitialized true, which lets BuyProductID and
        // RestorePurchases proceed.
        m_StoreExtensionProvider = extensions;
    }
    //初始化失败回调
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Log("OnInitializeFailed InitializationFailureReason:" + error);//日志
        // The controllers stay null, so a later call to UpdateEnable or InitializePurchasing tries
        // again.
        SetWaitObjState(false);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // 在支持中央物品的存储之间分配奖励(包括交叉平台在Android , iOS & Windows)
        //这是Unity 5.4 及更高版本 在Unity 5.3或更早版本中，手动分配ID来存储.

        //内建在一个成功的购买后被称为一次。
        PuchaseSuccess(args.purchasedProduct.definition.id, args.purchasedProduct);
        SetWaitObjState(false);
        // The reward is granted and saved before Complete is returned. Complete tells Unity IAP
        // the transaction is finished and need not be delivered again. Restored voucher_ad
        // purchases also arrive here, so BuyDeleteAD runs for them too.
        return PurchaseProcessingResult.Complete;
    }

    private void SetWaitObjState(bool ifShow)
    {
        if (waitGameObject != null)
        {
            waitGameObject.SetActive(ifShow);
        }
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // 出现故障，无需奖励了。消息失败的原因。
        // 潜在影响:用户取消 or/ 一些Vendor missd  认证
        // Vendor's Authentica 没有注册
        Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));//日志
        // No reward is given; only the overlay and the record flag are reset.
        SetWaitObjState(false);
        ifRecord = false;
        
    }


    /// <summary>
    /// 内购成功后调用主方法
    /// </summary>
    /// <param name="message"></param>
    public void PuchaseSuccess(string message, Product purchasedProduct = null)
    {
        //这里可以回调ID
        #region 撒泼打浑单机版
        int id = 0;
        // Each pack accepts three spellings of its id, so all three grant the same reward. An id
        // that matches no case grants nothing but still clears ifRecord.
        switch (message)
        {
            case "voucher_ad"://消除广告
            case ("voucher_ad_t"):
                id = 12;
                m_StoreCardRoll.BuyDeleteAD();
                break;
            case "DallaRel_diamond_01"://钻石
            case "DallaRelTr_diamond_01":
            case "dallareltr_diamond_01":
                // Example: any diamond_01 spelling adds 50 diamonds and diamond_06 adds 13500.
                BuyDiamond(50);
                id = 6;
                break;
            case "DallaRel_diamond_02"://钻石
            case "DallaRelTr_diamond_02":
            case "dallareltr_diamond_02":
                BuyDiamond(390);
                id = 30;
                break;
            case "DallaRel_diamond_03"://钻石
            case "DallaRelTr_diamond_03":
            case "dallareltr_diamond_03":
                BuyDiamond(1000);
                id = 68;
                break;
            case "DallaRel_diamond_04"://钻石
            case "DallaRelTr_diamond_04":
            case "dallareltr_diamond_04":
                BuyDiamond(2300);
                id = 128;
                break;
            case "DallaRel_diamond_05"://钻石
            case "DallaRelTr_diamond_05":
            case "dallareltr_diamond_05":
                BuyDiamond(4820);
                id = 258;
                break;
            case "DallaRel_diamond_06"://钻石
            case "DallaRelTr_diamond_06":
            case "dallareltr_diamond_06":
                BuyDiamond(13500);
                id = 648;
                break;
        }
        #endregion

        ifRecord = false;

    }

    /// <summary>
    /// 购买钻石的ID
    /// </summary>
    /// <param name="count"></param>
    public void BuyDiamond(int count)
    {
        // Read, add and save: a saved balance of 100 plus a count of 390 is stored as 490, and the
        // diamond display is refreshed only after the save.
        LocalSelfJsonData localSelfJsonData = PlayerPrfsTools.PlayData;
        localSelfJsonData.diamond = localSelfJsonData.diamond + count;
        PlayerPrfsTools.Instance.SaveUserData(localSelfJsonData);

        GameDataController._instance.m_ScienceTreeController.ShowDiamond();
        //购买钻石之后提示
        txDiamondCount.text = count + string.Empty;
        objHintForBuyDiamond.SetActive(true);
        GameSoundController._instance.PlayAchievemtnShowSound();
    }

    /// <summary>
    /// 测试方法，用于无真实购买虚拟购买测试
    /// </summary>
    /// <param name="id"></param>
    public void TestBuyDiamond(int id)
    {
        Debug.Log("购买钻石商品  编号"+ id);
        // Bypasses the store entirely: there is no IAP transaction, the store diamond controller's
        // BuyDiamond is called directly, and id is only logged.
        GameDataController._instance.m_StoreCtrl.m_StoreDiamond.BuyDiamond();
    }

    /// <summary>
    /// 测试方法，用于无真实购买虚拟购买测试
    /// </summary>
    /// <param name="id"></param>
    public void TestBuyTalent(int id)
    {
        Debug.Log("购买天赋点商品  编号" + id);
        // Same bypass for talent points, calling the talent store's BuySciencePoint directly.
        GameDataController._instance.m_StoreCtrl.m_StoreTalent.BuySciencePoint();
    }
}
