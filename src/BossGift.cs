/*
 * Runs a timed popup that pauses the game and has the player tap repeatedly to drain a power bar,
 * offering a paid gift partway through. Init reads the gift type and its price for the offer text,
 * and Show pauses play, starts the CountDown coroutine and the looping hand, pulse and button
 * tweens. Each OnClick shrinks the power mask; the tenth tap reveals the offer and the eleventh
 * calls Buy, which freezes the countdown until CallBack receives the payment result. Hide is
 * reached from the timer, the close and back paths, a full charge or a successful payment; it
 * resumes the game, and Reset returns the shared fields and tweens to their starting state.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using PayBuild;
using System;

public class BossGift : UIBoxBase
{
  /// <summary>
  /// 控制界面动画的根节点
  /// </summary>
  public Transform rootTran;

  /// <summary>
  /// 按钮的节点
  /// </summary>
  public Transform btnTRan;

  /// <summary>
  /// 充能部分的节点
  /// </summary>
  public Transform powerTran;

  /// <summary>
  /// 手的节点
  /// </summary>
  public Transform handTran;

  /// <summary>
  /// 充能光波按钮上的文字
  /// </summary>
  public EasyFontTextMesh btnText;

  /// <summary>
  /// 充能光波旁边的充能上限提示
  /// </summary>
  public EasyFontTextMesh chargingInfo;

  /// <summary>
  /// 剩余时间
  /// </summary>
  public EasyFontTextMesh timeText;

  /// <summary>
  /// 进度条
  /// </summary>
  public ProgressBarNoMask progress;

  /// <summary>
  /// 充能的MASK
  /// </summary>
  public tk2dUIMask powerMask;

  /// <summary>
  /// Spun every frame by Update.
  /// </summary>
  public Transform powerBg;

  /// <summary>
  /// 充能部分MASK Y的最大值
  /// </summary>
  float powerMaskSizeY = 162f;

  /// <summary>
  /// 倒计时总时间
  /// </summary>
  const float countDownTime = 10f;

  /// <summary>
  /// 大招动画时间
  /// </summary>
  float handAnimTime = 0.1f;

  /// <summary>
  /// 手向下动画的终点
  /// </summary>
  Vector3 handAnimEndPos = new Vector3(140f, -235f, 0f);

  /// <summary>
  /// 充能部分动画的时间
  /// </summary>
  float powerAnimTime = 0.6f;

  /// <summary>
  /// 光波点的个数
  /// </summary>
  int clickCount = 0;

  /// <summary>
  /// 充能总次数
  /// </summary>
  const int bossGiftClickCount = 77;

  /// <summary>
  /// 显示充能光波按钮的点击次数
  /// </summary>
  const int giftShowClickCount = 10;

  /// <summary>
  /// 是否暂停计时
  /// </summary>
  bool isPauseCountDownTime;

  //大招类型
  PayType bossGiftType;

  /// <summary>
  /// Only read in Hide, which recycles it through SceneParticleController when it is set.
  /// </summary>
  [HideInInspector]
  //存放粒子的节点
  public Transform tranPs;

  /// <summary>
  /// Assigned in Init, so it stays null until Init has run.
  /// </summary>
  public static BossGift Instance = null;

  void Update()
  {
    powerBg.Rotate(Vector3.forward * -50 * Time.deltaTime);
  }

  public override void Init()
  {
    base.Init();
    // Init and Reset set the same starting values, so a change to one should be mirrored in the
    // other.
    Instance = this;
    isPauseCountDownTime = false;
    timeText.text = "00:10";
    clickCount = 0;
    powerAnimTime = 0.6f;
    powerMask.size = new Vector2(250f, powerMaskSizeY);
    // Build is called after every size change so the mask picks up the new size.
    powerMask.Build();
    chargingInfo.gameObject.SetActive(false);
    btnText.gameObject.SetActive(false);
    bossGiftType = PlayerData.Instance.GetBossGiftType();
    float price = PayData.Instance.GetCost(bossGiftType);
    // Uses the same bossGiftType that Buy and CallBack later use for the pay code and the reward.
    chargingInfo.text = price.ToString() + "元购买" + PayJsonData.Instance.GetGiftTitle(bossGiftType) + "并立即释放充能光波";
    AdjustPosByPlatformItemType();
  }

  /// <summary>
  /// 根据运营商类型调整节点的相对位置
  /// </summary>
  private void AdjustPosByPlatformItemType()
  {
    // Platform types without a case keep whatever localPosition the root already had.
    switch (PlatformSetting.Instance.PlatformType)
    {
      case PlatformItemType.YiDong:
        //保持原点位置
        rootTran.localPosition = Vector3.zero;
        break;
      case PlatformItemType.DianXin:
        rootTran.localPosition = Vector3.up * 105;
        break;
      case PlatformItemType.LianTong:
        rootTran.localPosition = Vector3.up * 105;
        break;
    }
  }


  public override void Show()
  {
    GameData.Instance.IsPause = true;
    PlayerMoveController.Instance.IsCanControl = false;
    base.Show();
    // Stopping by name first keeps a repeated Show from running two countdowns at once.
    StopCoroutine("CountDown");
    StartCoroutine("CountDown");
    handTran.localPosition = new Vector3(173, -270, 0);
    // With int.MaxValue Yoyo loops the tween runs until Reset kills it.
    handTran.DOLocalMove(handAnimEndPos, handAnimTime).SetLoops(int.MaxValue, LoopType.Yoyo).SetEase(Ease.InOutSine);
    powerTran.localScale = Vector3.one;
    // Starts the HeartAnimation1/HeartAnimation2 chain, which keeps scaling powerTran between 1
    // and 1.1 until Reset kills it.
    powerTran.DOScale(Vector3.one * 1.1f, powerAnimTime).OnComplete(HeartAnimation1).SetEase(Ease.Linear);
    btnTRan.DOScale(Vector3.one * 1.1f, 0.1f).SetLoops(int.MaxValue, LoopType.Yoyo).SetEase(Ease.Linear);

    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.BossGift, new string[] { "State", "弹出次数", "Level", PlayerData.Instance.GetSelectedLevel().ToString() });

  }

  /// <summary>
  /// 大招动画(放大)
  /// </summary>
  private void HeartAnimation1()
  {
    // Each half beat is 0.03 s shorter, from 0.6 down to just under 0.1, so the pulse speeds up
    // and then holds a steady pace.
    if (powerAnimTime > 0.1f)
    {
      powerAnimTime -= 0.03f;
    }
    AudioManger.Instance.PlaySound(AudioManger.SoundName.BossGift);
    powerTran.DOScale(Vector3.one, powerAnimTime).OnComplete(HeartAnimation2).SetEase(Ease.Linear);
  }
  /// <summary>
  /// 大招动画(缩小)
  /// </summary>
  private void HeartAnimation2()
  {
    if (powerAnimTime > 0.1f)
    {
      powerAnimTime -= 0.03f;
    }
    powerTran.DOScale(Vector3.one * 1.1f, powerAnimTime).OnComplete(HeartAnimation1).SetEase(Ease.Linear);
  }

  /// <summary>
  /// 倒计时协程
  /// </summary>
  /// <returns></returns>
  IEnumerator CountDown()
  {
    // Example: at tempTime 4.6 the text shows "05" and the progress bar is at 0.46; at the start
    // it shows "10" and 1.
    float tempTime = countDownTime;
    while (tempTime > 0)
    {
      // While a payment is pending no deltaTime is subtracted, so the time left is kept.
      while (isPauseCountDownTime)
      {
        yield return null;
      }

      float intTime = Mathf.Round(tempTime);
      if (intTime < countDownTime)
      {
        timeText.text = 0 + intTime.ToString();
      }
      else
      {
        timeText.text = intTime.ToString();
      }
      progress.SetProgress(tempTime / countDownTime);
      tempTime -= Time.deltaTime;
      yield return null;
    }
    // 倒计时结束自动关闭界面
    Hide();
  }

  /// <summary>
  /// 重置内容
  /// </summary>
  private void Reset()
  {
    isPauseCountDownTime = false;
    timeText.text = "00:10";
    clickCount = 0;
    powerAnimTime = 0.6f;
    powerMask.size = new Vector2(250f, powerMaskSizeY);
    powerMask.Build();
    chargingInfo.gameObject.SetActive(false);
    btnText.gameObject.SetActive(false);
    // DOKill(false) stops the tweens without completing them, so no OnComplete fires and the heart
    // chain ends.
    powerTran.DOKill(false);
    btnTRan.DOKill(false);
    handTran.DOKill(false);
  }

  public override void Hide()
  {
    // The game is resumed before the popup resets and deactivates itself.
    GameController.Instance.ResumeGame();
    Reset();
    this.gameObject.SetActive(false);
    this.transform.localPosition = GlobalConst.LeftHidePos;
    GameUIManager.Instance.HideModule(UISceneModuleType.BossGift);
    if (tranPs != null)
    {
      SceneParticleController.Instance.Recycle(tranPs, 0.01f);
    }

  }
  public override void Back()
  {
    Hide();
    AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
  }

  //关闭button
  public void Close()
  {
    Hide();
    AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseBtClick);
    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.BossGift, new string[] { "State", "点关闭按钮次数", "Level", PlayerData.Instance.GetSelectedLevel().ToString() });
  }
  public void OnClick()
  {
    // Taps are ignored once clickCount is above the total.
    if (clickCount > bossGiftClickCount)
    {
      return;
    }
    clickCount++;
    SceneParticleController.Instance.PlayParticle("UI_chongneng01", new Vector3(0f, 76f, -1f) + rootTran.position, this.transform, 0f);
    // Example: after 1 tap the height is 162 × 76 / 77 ≈ 159.9; after 77 taps it reaches 0.
    powerMask.size = new Vector2(250f, powerMaskSizeY * (bossGiftClickCount - clickCount) / bossGiftClickCount);

    powerMask.Build();

    // The offer shows on tap 10 and is hidden again on tap 11, when Buy starts the payment.
    if (clickCount == giftShowClickCount)
    {
      chargingInfo.gameObject.SetActive(true);
      btnText.gameObject.SetActive(true);
    }
    else if (clickCount == (giftShowClickCount + 1))
    {
      chargingInfo.gameObject.SetActive(false);
      btnText.gameObject.SetActive(false);
      Buy();
    }
    else if (clickCount == bossGiftClickCount)
    {
      Hide();
      CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.BossGift, new string[] { "State", "点满次数", "Level", PlayerData.Instance.GetSelectedLevel().ToString() });
    }
  }

  private void Buy()
  {
    // The countdown stays frozen until CallBack clears this flag, whatever the payment result.
    isPauseCountDownTime = true;

    PayBuildPayManage.Instance.Pay(PayData.Instance.GetPayCode(bossGiftType), CallBack);
    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.BossGift, new string[] { "State", "购买次数", "Level", PlayerData.Instance.GetSelectedLevel().ToString() });
  }



  /// <summary>
  /// Receives the payment result; only a result equal to "Success" closes the popup and grants the
  /// reward.
  /// </summary>
  void CallBack(string result)
  {
    isPauseCountDownTime = false;

    //开启道具功能
    if (result.CompareTo("Success") == 0)
    {
      Hide();
      //设置购买状态
      if (bossGiftType == PayType.NewPlayerGift) //回馈大礼包
      {
        PlayerData.Instance.SetHuiKuiMiniGiftState(true);
      }
      else if (bossGiftType == PayType.DoubleCoinGift) //10倍金币礼包
      {
        PlayerData.Instance.SetForeverDoubleCoin(1);
      }
      else if (bossGiftType == PayType.CharactersGift) //奥特曼兄弟礼包
      {
        PlayerData.Instance.SetAoteBrotherState(true);
      }
      else if (bossGiftType == PayType.PetGift) //宠物大礼包
      {
        PlayerData.Instance.SetPetGiftState(true);
      }
      else
      {
        PlayerData.ItemType[] goodsType = PayJsonData.Instance.GetGiftItemsTypeArr(bossGiftType);
        int[] goodsNums = PayJsonData.Instance.GetGiftItemsCountsArr(bossGiftType);
        // The type and count arrays are read as parallel arrays, with index i in each describing
        // the same item.
        for (int i = 0; i < goodsType.Length; i++)
        {
          PlayerData.Instance.AddItemNum(goodsType[i], goodsNums[i]);
        }
        PlayerData.Instance.SetBossGiftIsBuy(true);
      }


      // After a successful purchase the ultimate controller is reinitialised and every enemy is
      // killed.
      PlayerController.Instance.ultimateController.Init();

      CreateEnemyManager.Instance.KillAll();
      CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.BossGift, new string[] { "State", "付费成功次数", "Level", PlayerData.Instance.GetSelectedLevel().ToString() });
    }
    else
    {
      // On failure the popup stays open and the countdown resumes from where it stopped.
      CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.BossGift, new string[] { "State", "付费失败次数", "Level", PlayerData.Instance.GetSelectedLevel().ToString() });
    }
  }
}
