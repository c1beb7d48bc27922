/// <summary>
/// Notification picture ids. Null is 0, the default. The Tips_Icon_*_001 members follow from 1 to
/// 17, in alphabetical order.
/// </summary>
public enum NotifyPicture
{
    Null,
    Tips_Icon_Army_001,
    Tips_Icon_Arrive_001,
    Tips_Icon_Build_001,
    Tips_Icon_Castmagic_001,
    Tips_Icon_Clash_001,
    Tips_Icon_Create_001,
    Tips_Icon_Fight_001,
    Tips_Icon_Help_001,
    Tips_Icon_Magic_001,
    Tips_Icon_Mail_001,
    Tips_Icon_Medical_001,
    Tips_Icon_Resource_001,
    Tips_Icon_Spy_001,
    Tips_Icon_System_001,
    Tips_Icon_Task_001,
    Tips_Icon_Tech_001,
    Tips_Icon_Train_001,
}
