/*
 * Acts as a process-wide publish/subscribe hub in which each notification is a static multicast
 * event: listeners attach with += and detach with -=, and senders fire it through a matching
 * static raise method. C# lets only the declaring class invoke an event, so these raise methods
 * are the only way outside code can fire one. Every raise method first tests the event for null,
 * so firing with no listeners does nothing. The subscriber lists live in static fields for the
 * whole run, so a listener stays reachable and keeps receiving calls until it removes itself.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// 事件管理器
/// </summary>
public static class EventSysteam {
    /// <summary>
    /// Generic one-argument signature shared by OnServerResp, OnUpdateAllianceGift, OnStopGuide,
    /// OnDeleteAllianceGift, OnChargedComplete, OnGetCastleBtn and OnFireArmy; each of those events
    /// keeps its own separate listener list even where T matches.
    /// </summary>
    public delegate void TypeHandler<T>(T val);
    /// <summary>
    /// Signature for OnUpdateAllianceGiftList, which pairs a list with a long; its raiser names
    /// that long now.
    /// </summary>
    public delegate void ListHandlerWithLong<T>(List<T> list, long l);
    public delegate void UnIntegerHandler(UInt32 unInteger);
    /// <summary>
    /// Parameterless signature shared by several On... events below, including OnUpdatePrivilege,
    /// OnUpdateBuffList and OnShowWorldBossModel.
    /// </summary>
    public delegate void UpdateHander();
    /// <summary>
    /// Two-position signature, used only by OnAllianceGiftAnimation.
    /// </summary>
    public delegate void Vector3Handler2(Vector3 pos, Vector3 pos2);
    /// <summary>
    /// Handlers return bool, but Raise_WaitEventComplete_Handle discards the result of the
    /// multicast call, so the returned value never reaches the sender.
    /// </summary>
    public delegate bool BuildCompleteTypeHandler(BuildCompleteType type, params int[] idlist);
    /// <summary>
    /// Parameterless signature for FingerGesturesMsg, fired by UpFingerGesturesEventMsg.
    /// </summary>
    public delegate void FingerGesturesEvent();

    /// <summary>
    /// Each block below declares a delegate, an event of that type and a static raiser that
    /// forwards its arguments unchanged.
    /// </summary>
    public delegate void MarchStartAttackHandle(marchinfo minfo);
    public static event MarchStartAttackHandle MarchStartAttack;
    /// <summary>
    /// Handlers run in the order they were added; if one throws, later handlers are skipped and the
    /// exception propagates to the caller of this method.
    /// </summary>
    public static void RaiseMarchStartAttack(marchinfo minfo)
    {
        if (MarchStartAttack != null)
        {
            MarchStartAttack(minfo);
        }
    }

    /// <summary>
    /// Vector3 is a struct, so each handler receives its own copy of the target position and any
    /// change it makes does not reach the sender.
    /// </summary>
    public delegate void DestroyEffOnTargetHandle(Vector3 AttackTarget);
    public static event DestroyEffOnTargetHandle DestroyEffOnTarget;
    /// <summary>
    /// Forwards the position to DestroyEffOnTarget listeners; with no listeners the call is a
    /// no-op.
    /// </summary>
    public static void RaiseDestroyEffOnTarget(Vector3 AttackTarget)
    {
        if (DestroyEffOnTarget != null)
        {
            DestroyEffOnTarget(AttackTarget);
        }
    }

    public delegate void HeroHeadIconOnClickHandle(UInt32 heroID);
    public static event HeroHeadIconOnClickHandle HeroHeadIconOnClick;
    /// <summary>
    /// Passes the hero id straight through; no range or existence check happens here, so handlers
    /// must cope with unknown ids.
    /// </summary>
    public static void RaiseHeroHeadIconOnClick(UInt32 heroID)
    {
        if (HeroHeadIconOnClick != null)
        {
            HeroHeadIconOnClick(heroID);
        }
    }

    public delegate void CloseHeroReNameUIHandle();
    public static event CloseHeroReNameUIHandle CloseHeroReNameUI;
    /// <summary>
    /// Parameterless signal; listeners get no data and must read any state they need elsewhere.
    /// </summary>
    public static void RaiseCloseHeroReNameUI()
    {
        if (CloseHeroReNameUI != null)
        {
            CloseHeroReNameUI();
        }
    }

    public delegate void GetHeroEquipListHandle();
    public static event GetHeroEquipListHandle OnGetHeroEquipList;
    /// <summary>
    /// The raiser is named RaiseGetHeroEquipList but the event it fires is OnGetHeroEquipList.
    /// </summary>
    public static void RaiseGetHeroEquipList()
    {
        if (OnGetHeroEquipList != null)
        {
            OnGetHeroEquipList();
        }
    }

    public delegate void NotifyHeroEquipShowHandle(UInt32 heroID);
    public static event NotifyHeroEquipShowHandle NotifyHeroEquipShow;
    public static void RaiseNotifyHeroEquipShow(UInt32 heroID)
    {
        if (NotifyHeroEquipShow != null)
        {
            NotifyHeroEquipShow(heroID);
        }
    }

    public delegate void HeroEquipPartHandle(EquipItem equipitme);
    public static event HeroEquipPartHandle OnHeroEquipPartClick;
    /// <summary>
    /// The raiser name RaiseHeroEquipPart differs from the event name OnHeroEquipPartClick;
    /// listeners subscribe to the latter.
    /// </summary>
    public static void RaiseHeroEquipPart(EquipItem equipitme)
    {
        if (OnHeroEquipPartClick != null)
        {
            OnHeroEquipPartClick(equipitme);
        }
    }

    public delegate void ClickEquipHandle(EquipItemOnList listEquip);
    public static event ClickEquipHandle OnClickEquip;
    /// <summary>
    /// The EquipItemOnList reference is handed to every listener in turn, so a change one handler
    /// makes to it is visible to the handlers after it.
    /// </summary>
    public static void RaiseClickEquip(EquipItemOnList listEquip)
    {
        if (OnClickEquip != null)
        {
            OnClickEquip(listEquip);
        }
    }

    public delegate void NotifySecondUIPosHandle(GameObject SecondUI, bool IsShow);
    public static event NotifySecondUIPosHandle NotifySecondUI;
    /// <summary>
    /// One event carries both showing and hiding, told apart only by IsShow, so each listener must
    /// branch on that flag.
    /// </summary>
    public static void RaiseNotifySecondUI(GameObject SecondUI, bool IsShow)
    {
        if (NotifySecondUI != null)
        {
            NotifySecondUI(SecondUI, IsShow);
        }
    }

    public delegate void NotifyItemUpdataHandle(UInt32 ItemID, UInt32 CurCount);
    public static event NotifyItemUpdataHandle NotifyItemUpdata;
    /// <summary>
    /// Overload with item id and current count; it fires NotifyItemUpdata, not the parameterless
    /// NotifyItem event below.
    /// </summary>
    public static void RaiseNotifyItemUpdata(UInt32 ItemID, UInt32 CurCount)
    {
        if (NotifyItemUpdata != null)
        {
            NotifyItemUpdata(ItemID, CurCount);
        }
    }

    public delegate void NotifyUpdataItem();
    public static event NotifyUpdataItem NotifyItem;
    /// <summary>
    /// Parameterless overload sharing the name RaiseNotifyItemUpdata but firing NotifyItem; a
    /// listener on one of the two events never hears calls made through the other overload.
    /// </summary>
    public static void RaiseNotifyItemUpdata()
    {
        if (NotifyItem != null)
        {
            NotifyItem();
        }
    }

    public delegate void UpdateUserGoldHandle(int gold);
    public static event UpdateUserGoldHandle UpdateUserGold;
    /// <summary>
    /// Forwards the gold value as given; it is a signed int, so a negative value passes through
    /// unchecked.
    /// </summary>
    public static void RaiseUpdateUserGold(int gold)
    {
        if (UpdateUserGold != null)
        {
            UpdateUserGold(gold);
        }
    }

    public delegate void CancelHeroSelectHandle();
    public static event CancelHeroSelectHandle CancelHeroSelect;
    /// <summary>
    /// Fires CancelHeroSelect, a different event from CancelSelectHeroMsg raised by
    /// UpCancelSelectHeroMsg further down.
    /// </summary>
    public static void RaiseCancelHeroSelectHandle()
    {
        if (CancelHeroSelect != null)
        {
            CancelHeroSelect();
        }
    }

    /// <summary>
    /// 派遣成功的事件(目前只为了帮助界面的跳转)
    /// </summary>
    public delegate void SetJobSuccessHandle(UInt32 heroID);
    public static event SetJobSuccessHandle SetJobSuccess;
    /// <summary>
    /// Passes the hero id unchanged to SetJobSuccess listeners.
    /// </summary>
    public static void RaiseSetJobSuccess(UInt32 heroID)
    {
        if (SetJobSuccess != null)
        {
            SetJobSuccess(heroID);
        }
    }

    /// <summary>
    /// 最后一个trigger离开
    /// </summary>
    public delegate void LastTriggerLeaveHandle(uint mark);
    public static event LastTriggerLeaveHandle LastTriggerLeave;
    /// <summary>
    /// The mark value is forwarded as given; this class attaches no meaning to it.
    /// </summary>
    public static void RaiseLastTriggerLeave(uint mark)
    {
        if (LastTriggerLeave != null)
        {
            LastTriggerLeave(mark);
        }
    }

    /// <summary>
    /// 军情返回事件
    /// </summary>
    public delegate void ArmyInfo_ResponseHandle(internal_operate_type currentType);
    public static event ArmyInfo_ResponseHandle ArmyInfo_Response;
    /// <summary>
    /// Forwards the operation type to ArmyInfo_Response listeners, which must branch on it
    /// themselves.
    /// </summary>
    public static void RaiseArmyInfo_Response(internal_operate_type currentType)
    {
        if (ArmyInfo_Response != null)
        {
            ArmyInfo_Response(currentType);
        }
    }

    /// <summary>
    /// 当有新的英雄产生时触发
    /// </summary>
    public delegate void HeroChangeCommon_HeroSelectHandle(HeroInfo my_HeroInfo);
    public static event HeroChangeCommon_HeroSelectHandle HeroChangeCommon_HeroSelect;
    /// <summary>
    /// The HeroInfo reference is shared by all listeners, so changes one of them makes to it are
    /// seen by the rest.
    /// </summary>
    public static void Raise_HeroChangeCommon_HeroSelect(HeroInfo my_HeroInfo)
    {
        if (HeroChangeCommon_HeroSelect != null)
        {
            HeroChangeCommon_HeroSelect(my_HeroInfo);
        }
    }



    /// <summary>
    /// The four callup events that follow are independent; nothing here enforces an order between
    /// them, so senders must raise them in whatever sequence listeners expect.
    /// </summary>
    public delegate void callupUIButtonOnclick_Handle();
    public static event callupUIButtonOnclick_Handle callupUIButtonOnclick;
    public static void Raise_callupUIButtonOnclick()
    {
        if (callupUIButtonOnclick != null)
        {
            callupUIButtonOnclick();
        }
    }

    public delegate void Start_callupButtonOnclick_Handle();
    public static event Start_callupButtonOnclick_Handle Start_callupButtonOnclick;
    /// <summary>
    /// Fires Start_callupButtonOnclick, separate from callupUIButtonOnclick above.
    /// </summary>
    public static void Raise_Start_callupButtonOnclick()
    {
        if (Start_callupButtonOnclick != null)
        {
            Start_callupButtonOnclick();
        }
    }
    public delegate void callup_response_Handle();
    public static event callup_response_Handle callup_response;
    /// <summary>
    /// Parameterless, so any response data must be read by listeners from elsewhere.
    /// </summary>
    public static void Raise_callup_response()
    {
        if (callup_response != null)
        {
            callup_response();
        }
    }
    public delegate void callup_complete_Handle();
    public static event callup_complete_Handle callup_complete;
    /// <summary>
    /// Raised independently of callup_response; this class does not check that a response came
    /// before completion.
    /// </summary>
    public static void Raise_callup_complete()
    {
        if (callup_complete != null)
        {
            callup_complete();
        }
    }

    //资源更新
    public delegate void UpdataRsUI_Handle();
    public static event UpdataRsUI_Handle UpdataRsUI;
    /// <summary>
    /// Parameterless refresh signal for UpdataRsUI listeners.
    /// </summary>
    public static void Raise_UpdataRsUI()
    {
        if (UpdataRsUI != null)
        {
            UpdataRsUI();
        }
    }

    public delegate void CurColorSelect_Handle(Colorbox CurOnpress);
    public static event CurColorSelect_Handle CurColorSelect;
    /// <summary>
    /// Passes the Colorbox object itself; CurColorSelectID below carries only an int id, and the
    /// two events have separate listener lists.
    /// </summary>
    public static void Raise_CurColorSelect(Colorbox CurOnpress)
    {
        if (CurColorSelect != null)
        {
            CurColorSelect(CurOnpress);
        }
    }
    public delegate void CurColorSelectID_Handle(int CurID);
    public static event CurColorSelectID_Handle CurColorSelectID;
    /// <summary>
    /// Listeners of CurColorSelect are not notified by this raiser, and the reverse also holds.
    /// </summary>
    public static void Raise_CurColorSelectID(int CurID)
    {
        if (CurColorSelectID != null)
        {
            CurColorSelectID(CurID);
        }
    }

    //相机跟随复原事件
    public delegate void CloseCameraFollow_Handle();
    public static event CloseCameraFollow_Handle CloseCameraFollow;
    /// <summary>
    /// Parameterless signal to CloseCameraFollow listeners.
    /// </summary>
    public static void Raise_CloseCameraFollow()
    {
        if (CloseCameraFollow != null)
        {
            CloseCameraFollow();
        }
    }

    public delegate void TrainingComplete_Handle(int configID);
    public static event TrainingComplete_Handle TrainingComplete;
    /// <summary>
    /// Forwards the config id unchanged to TrainingComplete listeners.
    /// </summary>
    public static void Raise_TrainingComplete(int configID)
    {
        if (TrainingComplete != null)
        {
            TrainingComplete(configID);
        }
    }

    public delegate void Touchfloor_Handle(int LandID);
    public static event Touchfloor_Handle Touchfloor;
    /// <summary>
    /// The land id is passed through without validation.
    /// </summary>
    public static void Raise_Touchfloor(int LandID)
    {
        if (Touchfloor != null)
        {
            Touchfloor(LandID);
        }
    }
    public delegate void StartGuide_Handle();
    public static event StartGuide_Handle StartGuide;
    /// <summary>
    /// Each call invokes StartGuide listeners again; nothing here guards against raising it twice.
    /// </summary>
    public static void Raise_StartGuide()
    {
        if (StartGuide != null)
        {
            StartGuide();
        }
    }
    public delegate void Open_ReName_Handle();
    public static event Open_ReName_Handle Open_ReName;
    /// <summary>
    /// Parameterless; listeners receive no name data.
    /// </summary>
    public static void Raise_Open_ReName()
    {
        if (Open_ReName != null)
        {
            Open_ReName();
        }
    }
    public delegate void Open_CityReName_Handle(string cityName, UInt32 cityID);
    public static event Open_CityReName_Handle Open_CityReName;
    /// <summary>
    /// The raiser is named Raise_CityOpen_CityReName while the event is Open_CityReName; both the
    /// name string and the id pass through, and a null name is not filtered.
    /// </summary>
    public static void Raise_CityOpen_CityReName(string cityName, UInt32 cityID)
    {
        if (Open_CityReName != null)
        {
            Open_CityReName(cityName, cityID);
        }
    }
    public delegate void Open_ChangeFace_Handle(int faceID);
    public static event Open_ChangeFace_Handle ChangeFace;
    /// <summary>
    /// The raiser name Raise_Change_Face differs from the event name ChangeFace.
    /// </summary>
    public static void Raise_Change_Face(int faceID)
    {
        if (ChangeFace != null)
        {
            ChangeFace(faceID);
        }
    }
    public delegate void AttributeNotify_Rename_Handle(int type, UInt32 CityID, string NewName);
    public static event AttributeNotify_Rename_Handle AttributeNotify_Rename;
    /// <summary>
    /// Forwards type, CityID and NewName unchanged; interpreting type is left entirely to
    /// listeners.
    /// </summary>
    public static void Raise_AttributeNotify_Rename(int type, UInt32 CityID, string NewName)
    {
        if (AttributeNotify_Rename != null)
        {
            AttributeNotify_Rename(type, CityID, NewName);
        }
    }

    public delegate void Hero_Rename_Handle();
    public static event Hero_Rename_Handle Hero_Rename;
    /// <summary>
    /// Parameterless signal to Hero_Rename listeners, separate from Role_Rename further down.
    /// </summary>
    public static void Raise_Hero_Rename()
    {
        if (Hero_Rename != null)
        {
            Hero_Rename();
        }
    }


    //多窗口界面
    public delegate void OpenMultiUI_Handle();
    public static event OpenMultiUI_Handle OpenMultiUI;
    /// <summary>
    /// Parameterless signal to OpenMultiUI listeners.
    /// </summary>
    public static void Raise_OpenMultiUI()
    {
        if (OpenMultiUI != null)
        {
            OpenMultiUI();
        }
    }

    //部队行军完成
    public delegate void ArmywalkComplate_Handle(int SQID, int type);
    public static event ArmywalkComplate_Handle ArmywalkComplate;
    /// <summary>
    /// Both SQID and type are forwarded as given, with no check on either.
    /// </summary>
    public static void Raise_ArmywalkComplate(int SQID, int type)
    {
        if (ArmywalkComplate != null)
        {
            ArmywalkComplate(SQID, type);
        }
    }
    public delegate void SelfMagic_Handle();
    public static event SelfMagic_Handle SelfMagic;
    /// <summary>
    /// Parameterless signal to SelfMagic listeners.
    /// </summary>
    public static void Raise_SelfMagic()
    {
        if (SelfMagic != null)
        {
            SelfMagic();
        }
    }
    //主城内容着火
    public delegate void CityInner_Fire_Handle();
    public static event CityInner_Fire_Handle CityInner_Fire;
    /// <summary>
    /// Parameterless signal to CityInner_Fire listeners.
    /// </summary>
    public static void Raise_CityInner_Fire()
    {
        if (CityInner_Fire != null)
        {
            CityInner_Fire();
        }
    }
    //所有武将自动改造完成
    public delegate void RechangeInfo_Complet_Handle();
    public static event RechangeInfo_Complet_Handle RechangeInfo_Complet;
    /// <summary>
    /// Parameterless signal to RechangeInfo_Complet listeners.
    /// </summary>
    public static void Raise_RechangeInfo_Complet()
    {
        if (RechangeInfo_Complet != null)
        {
            RechangeInfo_Complet();
        }
    }
    //改造武将时间界面更新
    public delegate void Rechange_ChangeTimeNotifyHandle(UInt32 marchID, UInt32 leftTime);
    public static event Rechange_ChangeTimeNotifyHandle Rechange_ChangeTimeNotify;
    /// <summary>
    /// Passes marchID and leftTime unsigned, so a left time cannot be negative by the time
    /// listeners see it.
    /// </summary>
    public static void Raise_Rechange_ChangeTimeNotify(UInt32 marchID, UInt32 leftTime)
    {
        if (Rechange_ChangeTimeNotify != null)
        {
            Rechange_ChangeTimeNotify(marchID, leftTime);
        }
    }
    //改造武将，当前时间选中值通知
    public delegate void Rechange_EmploySelectValueHandle(int CurSelectNum);
    public static event Rechange_EmploySelectValueHandle Rechange_EmploySelectValue;
    /// <summary>
    /// Forwards the selected value as a signed int without range checks.
    /// </summary>
    public static void Raise_Rechange_EmploySelectValue(int CurSelectNum)
    {
        if (Rechange_EmploySelectValue != null)
        {
            Rechange_EmploySelectValue(CurSelectNum);
        }
    }

    public delegate void EmployRequestCollBackHandle(UInt32 ec);
    public static event EmployRequestCollBackHandle EmployRequestCollBack;
    /// <summary>
    /// Forwards the unsigned ec value; reading it is up to the listeners.
    /// </summary>
    public static void Raise_EmployRequestCollBack(UInt32 ec)
    {
        if (EmployRequestCollBack != null)
        {
            EmployRequestCollBack(ec);
        }
    }

    public delegate void UpdateHeroEXPHandle(UInt32 heroID);
    public static event UpdateHeroEXPHandle UpdateHeroEXP;
    /// <summary>
    /// Listeners must look up the experience themselves from the hero id.
    /// </summary>
    public static void Raise_UpdateHeroEXP(UInt32 heroID)
    {
        if (UpdateHeroEXP != null)
        {
            UpdateHeroEXP(heroID);
        }
    }

    //步骤完成事件
    public delegate void GuideDramaStepHandle(int step_Complate);
    public static event GuideDramaStepHandle GuideDramaStep;
    /// <summary>
    /// Passes the completed step number through unchanged.
    /// </summary>
    public static void Raise_GuideDramaStep(int step_Complate)
    {
        if (GuideDramaStep != null)
        {
            GuideDramaStep(step_Complate);
        }
    }
    public delegate void RePosCardHandle(uint cardID);
    public static event RePosCardHandle RePosCard;
    /// <summary>
    /// The card id goes to RePosCard listeners unchanged.
    /// </summary>
    public static void Raise_RePosCard(uint cardID)
    {
        if (RePosCard != null)
        {
            RePosCard(cardID);
        }
    }

    public delegate void PressCardHandle(bool press);
    public static event PressCardHandle PressCard;
    /// <summary>
    /// Named Press_CardHandle but fires PressCard; OnEnableMainBtn shares the same delegate type
    /// yet keeps its own listener list.
    /// </summary>
    public static void Press_CardHandle(bool press)
    {
        if (PressCard != null)
        {
            PressCard(press);
        }
    }

    public delegate void RaiseCardHandle(uint cardID);
    public static event RaiseCardHandle RaiseCard;
    /// <summary>
    /// Raise_RaiseCard fires the event named RaiseCard.
    /// </summary>
    public static void Raise_RaiseCard(uint cardID)
    {
        if (RaiseCard != null)
        {
            RaiseCard(cardID);
        }
    }

    public delegate void RaiseRecoverUIHandle();
    public static event RaiseRecoverUIHandle RecoverUI;
    /// <summary>
    /// The raiser RaiseRecoverUI fires the event RecoverUI.
    /// </summary>
    public static void RaiseRecoverUI()
    {
        if (RecoverUI != null)
        {
            RecoverUI();
        }
    }

    public delegate void RemoveALLHandle();
    public static event RemoveALLHandle RemoveALL;
    /// <summary>
    /// Parameterless signal to RemoveALL listeners.
    /// </summary>
    public static void RaiseRemoveALL()
    {
        if (RemoveALL != null)
        {
            RemoveALL();
        }
    }

    public delegate void HeroSkillAddPointHandle(int SkillPos);
    public static event HeroSkillAddPointHandle HeroSkillAddPoint;
    /// <summary>
    /// The skill slot is passed through as a signed int without bounds checks.
    /// </summary>
    public static void RaiseHeroSkillAddPoint(int SkillPos)
    {
        if (HeroSkillAddPoint != null)
        {
            HeroSkillAddPoint(SkillPos);
        }
    }

    public delegate void HeroSkillChangeHandle(int SkillID, int Pos);
    public static event HeroSkillChangeHandle HeroSkillChange;
    /// <summary>
    /// Forwards the skill id and position in that order; listeners must not swap them.
    /// </summary>
    public static void RaiseHeroSkillChange(int SkillID, int Pos)
    {
        if (HeroSkillChange != null)
        {
            HeroSkillChange(SkillID, Pos);
        }
    }
    public delegate void HeroSkillChangeSureHandle(bool isOpen);
    public static event HeroSkillChangeSureHandle HeroSkillChangeSure;
    /// <summary>
    /// One event serves both states of isOpen.
    /// </summary>
    public static void RaiseHeroSkillChangeSure(bool isOpen)
    {
        if (HeroSkillChangeSure != null)
        {
            HeroSkillChangeSure(isOpen);
        }
    }
    public delegate void skillChange_ItemSele_Handle(int SkillID);
    public static event skillChange_ItemSele_Handle skillChange_ItemSele;
    /// <summary>
    /// Passes the selected skill id to skillChange_ItemSele listeners.
    /// </summary>
    public static void RaiseskillChange_ItemSele(int SkillID)
    {
        if (skillChange_ItemSele != null)
        {
            skillChange_ItemSele(SkillID);
        }
    }

    public delegate void UptateSkill_Handle();
    public static event UptateSkill_Handle UptateSkill;
    /// <summary>
    /// Raiser RaisesUptateSkill fires UptateSkill.
    /// </summary>
    public static void RaisesUptateSkill()
    {
        if (UptateSkill != null)
        {
            UptateSkill();
        }
    }

    public delegate void Res_skillPointButton_Handle();
    public static event Res_skillPointButton_Handle Res_skillPointButton;
    /// <summary>
    /// Parameterless signal to Res_skillPointButton listeners.
    /// </summary>
    public static void Raises_Res_skillPointButton()
    {
        if (Res_skillPointButton != null)
        {
            Res_skillPointButton();
        }
    }

    public delegate void AllicLangueSet_Handle(int CheckBoxID);
    public static event AllicLangueSet_Handle AllicLangueSet;
    /// <summary>
    /// The checkbox id is forwarded unchanged.
    /// </summary>
    public static void Raises_AllicLangueSet(int CheckBoxID)
    {
        if (AllicLangueSet != null)
        {
            AllicLangueSet(CheckBoxID);
        }
    }

    public delegate void AllicSearchInfoReturn_Handle(int type);
    public static event AllicSearchInfoReturn_Handle AllicSearchInfoReturn;
    /// <summary>
    /// Listeners receive only the type and must branch on it.
    /// </summary>
    public static void Raises_AllicSearchInfoReturn(int type)
    {
        if (AllicSearchInfoReturn != null)
        {
            AllicSearchInfoReturn(type);
        }
    }

    public delegate void ShieldListReturn_Handle();
    public static event ShieldListReturn_Handle ShieldListReturn;
    /// <summary>
    /// Parameterless signal to ShieldListReturn listeners.
    /// </summary>
    public static void Raises_ShieldListReturn()
    {
        if (ShieldListReturn != null)
        {
            ShieldListReturn();
        }
    }


    public delegate void TouchItem_Handle(uint id, int count);
    public static event TouchItem_Handle TouchItem;
    /// <summary>
    /// Forwards the id and a signed count; a zero or negative count passes through unfiltered.
    /// </summary>
    public static void Raises_TouchItem(uint id, int count)
    {
        if (TouchItem != null)
        {
            TouchItem(id, count);
        }
    }

    public delegate void UptateAShopUI_Handle();
    public static event UptateAShopUI_Handle UptateAShopUI;
    /// <summary>
    /// Parameterless signal to UptateAShopUI listeners.
    /// </summary>
    public static void Raises_UptateAShopUI()
    {
        if (UptateAShopUI != null)
        {
            UptateAShopUI();
        }
    }

    public delegate void ABuyReturn_Handle();
    public static event ABuyReturn_Handle ABuyReturn;
    /// <summary>
    /// Parameterless signal to ABuyReturn listeners.
    /// </summary>
    public static void Raises_ABuyReturn()
    {
        if (ABuyReturn != null)
        {
            ABuyReturn();
        }
    }

    public delegate void configLoadingOK_Handle();
    public static event configLoadingOK_Handle configLoadingOK;
    /// <summary>
    /// Listeners attached after this call miss it, because nothing records that it already fired.
    /// </summary>
    public static void Raises_configLoadingOK()
    {
        if (configLoadingOK != null)
        {
            configLoadingOK();
        }
    }

    public delegate void Role_Rename_Handle();
    public static event Role_Rename_Handle Role_Rename;
    /// <summary>
    /// Parameterless signal to Role_Rename listeners.
    /// </summary>
    public static void Raise_Role_Rename()
    {
        if (Role_Rename != null)
        {
            Role_Rename();
        }
    }


    public delegate void Hero_Model_Change_Handle();
    public static event Hero_Model_Change_Handle Hero_Model_Change;
    /// <summary>
    /// Parameterless signal to Hero_Model_Change listeners.
    /// </summary>
    public static void Raise_Hero_Model_Change()
    {
        if (Hero_Model_Change != null)
        {
            Hero_Model_Change();
        }
    }

    public delegate void Up_Res_Add(Res_Type type);
    public static event Up_Res_Add UpResAdd;
    /// <summary>
    /// Raise_Up_Res_Add fires the event UpResAdd, passing the resource type unchanged.
    /// </summary>
    public static void Raise_Up_Res_Add(Res_Type type)
    {
        if (UpResAdd != null)
        {
            UpResAdd(type);
        }
    }

    public delegate void SearchInfo_Handle();
    public static event SearchInfo_Handle SearchInfo;
    /// <summary>
    /// Parameterless signal to SearchInfo listeners.
    /// </summary>
    public static void Raise_SearchInfo()
    {
        if (SearchInfo != null)
        {
            SearchInfo();
        }
    }

    public delegate void AllianceHelp();
    public static event AllianceHelp AllianceHelpMsg;
    /// <summary>
    /// UpAllianceHelp fires AllianceHelpMsg.
    /// </summary>
    public static void UpAllianceHelp()
    {
        if (AllianceHelpMsg != null)
        {
            AllianceHelpMsg();
        }
    }

    public delegate void MoveCamer();
    public static event MoveCamer MoveCamerMsg;
    /// <summary>
    /// UpMoveCamerMsg fires MoveCamerMsg.
    /// </summary>
    public static void UpMoveCamerMsg()
    {
        if (MoveCamerMsg != null)
        {
            MoveCamerMsg();
        }
    }

    public static event TypeHandler<MessagePacket> OnServerResp;
    /// <summary>
    /// Unlike the other raisers, this one also drops a null packet, so listeners never receive
    /// null; the event check runs first, so without listeners the packet is never examined.
    /// </summary>
    public static void Raise_ServerResp(MessagePacket mp)
    {
        if (OnServerResp != null && mp != null)
        {
            OnServerResp(mp);
        }
    }

    public delegate void VipInfoEvent();
    public static event VipInfoEvent upVipInfoMsg;
    /// <summary>
    /// UpVipInfoMsg fires upVipInfoMsg, whose name differs only by case.
    /// </summary>
    public static void UpVipInfoMsg()
    {
        if (upVipInfoMsg != null)
        {
            upVipInfoMsg();
        }
    }

    /// <summary>
    /// These events reuse the shared delegate types declared at the top; each is fired by one of
    /// the raisers that follow.
    /// </summary>
    public static event TypeHandler<AllianceGift> OnUpdateAllianceGift;
    public static event BuildCompleteTypeHandler WaitEventComplete;
    public static event TypeHandler<int> OnStopGuide;
    public static event TypeHandler<long> OnDeleteAllianceGift;
    /// <summary>
    /// Shares PressCard's delegate type but is a separate event, fired by RaiseEnableMainBtn.
    /// </summary>
    public static event PressCardHandle OnEnableMainBtn;
    public static event TypeHandler<string> OnChargedComplete;
    public static event TypeHandler<Transform> OnGetCastleBtn;
    public static event UpdateHander OnShowGuideRewardComplete;
    public static event UpdateHander OnUpdatePrivilege;
    public static event UpdateHander OnUpdateGiftList;
    public static event UpdateHander OnUpdateBuffList;
    public static event UpdateHander OnCloseMemberPop;
    public static event UpdateHander OnUpdateAllianceGiftUI;
    public static event UpdateHander OnUpdateBtnPositionY;
    public static event UpdateHander OnShowWorldBossModel;
    public static event Vector3Handler2 OnAllianceGiftAnimation;
    public static event ListHandlerWithLong<AllianceGift> OnUpdateAllianceGiftList;
    public static event TypeHandler<s2c_create_fire_army_trap_response> OnFireArmy;
    public static event FingerGesturesEvent FingerGesturesMsg;
    public static void Raise_OnShowWorldBossModel()
    {
        if (OnShowWorldBossModel != null)
        {
            OnShowWorldBossModel();
        }
    }

    public static void RaiseOnFireArmy(s2c_create_fire_army_trap_response resp)
    {
        if (OnFireArmy != null)
        {
            OnFireArmy(resp);
        }
    }

    public static void RaiseUpdateBuffList()
    {
        if (OnUpdateBuffList != null)
        {
            OnUpdateBuffList();
        }
    }
    public static void RaiseUpdateBtnPositionY()
    {
        if (OnUpdateBtnPositionY != null)
        {
            OnUpdateBtnPositionY();
        }
    }

    public static void Raise_WaitEventComplete_Handle(BuildCompleteType type, params int[] idlist)
    {
        if (null != WaitEventComplete)
        {
            WaitEventComplete(type, idlist);
        }
    }

    public static void RaiseStopGuide(int id)
    {
        if (OnStopGuide != null)
        {
            OnStopGuide(id);
        }
    }

    public static void RaiseUpdatePrivilege()
    {
        if (OnUpdatePrivilege != null)
        {
            OnUpdatePrivilege();
        }
    }

    public static void RaiseUpdateGiftList()
    {
        if (OnUpdateGiftList != null)
        {
            OnUpdateGiftList();
        }
    }

    public static void Raise_ChargeComplete(string uid)
    {
        if (OnChargedComplete != null)
        {
            OnChargedComplete(uid);
        }
    }

    public static void RaiseCompleteGuideReward()
    {
        if (OnShowGuideRewardComplete != null)
        {
            OnShowGuideRewardComplete();
        }
    }

    public static void RaiseTransformHandler(Transform trans)
    {
        if (OnGetCastleBtn != null)
        {
            OnGetCastleBtn(trans);
        }
    }

    public static void RaiseEnableMainBtn(bool enable)
    {
        if (OnEnableMainBtn != null)
        {
            OnEnableMainBtn(enable);
        }
    }

    public static void RaiseCloseMemberPop()
    {
        if (OnCloseMemberPop != null)
        {
            OnCloseMemberPop();
        }
    }

    public static void RaiseUpdateAllianceGift(AllianceGift gift)
    {
        if (OnUpdateAllianceGift != null)
        {
            OnUpdateAllianceGift(gift);
        }
    }

    public static void RaiseDeleteAllianceGift(long gift)
    {
        if (OnDeleteAllianceGift != null)
        {
            OnDeleteAllianceGift(gift);
        }
    }

    public static void RaiseUpdateAllianceGiftList(List<AllianceGift> list, long now)
    {
        if (OnUpdateAllianceGiftList != null)
        {
            OnUpdateAllianceGiftList(list, now);
        }
    }

    public static void RaiseUpdateAllianceGiftUI()
    {
        if (OnUpdateAllianceGiftUI != null)
        {
            OnUpdateAllianceGiftUI();
        }
    }

    public static void RaiseAllianceGiftAnimation(Vector3 pos1, Vector3 pos2)
    {
        if (OnAllianceGiftAnimation != null)
        {
            OnAllianceGiftAnimation(pos1, pos2);
        }
    }

    public static void UpFingerGesturesEventMsg()
    {
        if (FingerGesturesMsg != null)
        {
            FingerGesturesMsg();
        }
    }

    /// <summary>
    /// Declared together, then fired by Raise_UpdateTab and Raise_Reconprice just below.
    /// </summary>
    public delegate void UpdateTab_Handle();
    public static event UpdateTab_Handle UpdateTab;
    public delegate void Reconprice_Handle(int value);
    public static event Reconprice_Handle Reconprice;

    public static void Raise_UpdateTab()
    {
        if (UpdateTab != null)
        {
            UpdateTab();
        }
    }

    public static void Raise_Reconprice(int value)
    {
        if (Reconprice != null)
        {
            Reconprice(value);
        }
    }


    public delegate void CancelSelectHeroEvent();
    public static event CancelSelectHeroEvent CancelSelectHeroMsg;
    /// <summary>
    /// Fires CancelSelectHeroMsg, which is separate from CancelHeroSelect above; a listener on one
    /// event does not hear the other.
    /// </summary>
    public static void UpCancelSelectHeroMsg()
    {
        if (CancelSelectHeroMsg != null)
        {
            CancelSelectHeroMsg();
        }
    }

    public delegate void HeroState(Int32 newHave);
    public static event HeroState upHeroState;
    /// <summary>
    /// Passes a signed value to upHeroState listeners.
    /// </summary>
    public static void UpHeroStateMsg(Int32 newHave)
    {
        if (upHeroState != null)
        {
            upHeroState(newHave);
        }
    }

    public delegate void AdvanceSpeedExpression(UInt32 ItemID, int useType);
    public static event AdvanceSpeedExpression NotifySpeed;
    /// <summary>
    /// Raiser for NotifySpeed, forwarding the item id and use type in that order.
    /// </summary>
    public static void RaiseAdvanceSpeedExpression(UInt32 ItemID, int useType)
    {
        if (NotifySpeed != null)
        {
            NotifySpeed(ItemID, useType);
        }
    }

    public delegate void UseItemFailure();
    public static event UseItemFailure UsemFailure;
    /// <summary>
    /// RaiseUseItemFailure fires UsemFailure, which carries no detail about the failure.
    /// </summary>
    public static void RaiseUseItemFailure()
    {
        if (UsemFailure != null)
        {
            UsemFailure();
        }
    }
}
