/*
 * Holds two magic tip counts; when either setter gets a value different from the stored one, it
 * stores the value and dispatches EID_Set_Main_Btn_Num_State with 5, while equal values send
 * nothing.
 */
using UnityEngine;

 public class BtnTipsDataMgr{

	 public int _magic_power_tips_num;
	 public int _magic_ready_tips_num;

	 public BtnTipsDataMgr()
	 {

	 }

	 public void Set_magic_Power(int _num)
	 {
		 if(_num!= _magic_power_tips_num)
		 {
			 _magic_power_tips_num = _num;
			 EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_Set_Main_Btn_Num_State , 5));
		 }
	 }

	 public void Set_magic_Ready(int _num)
	 {
		 if(_num!= _magic_ready_tips_num)
		 {
			 _magic_ready_tips_num = _num;
			 EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_Set_Main_Btn_Num_State , 5));
		 }
	 }
}
