/*
 * Holds the main city's technology entries in two dictionaries, one keyed by position and one by
 * tech ID, both filled by AddTechInfo. Lookups read either map. IsDevelopedTech compares a tech's
 * Research config level with the level stored at its position.
 */
using System.Collections.Generic;

    public class TechnologyMgr
    {

        #region Fields

        /// <summary>
        /// 主城的科技
        /// </summary>
        public Dictionary<int, CityTechInfo> CityTechnology = new Dictionary<int, CityTechInfo>();
        /// <summary>
        /// Same entries keyed by tech ID instead of position.
        /// </summary>
        public Dictionary<int, CityTechInfo> cityTechnology = new Dictionary<int, CityTechInfo>();

        #endregion

        #region Public Methods

        public TechnologyMgr()
        {
        }

        /// <summary>
        /// 添加主城科技信息
        /// </summary>
        /// <param name="tInfo"></param>
        public void AddTechInfo(CityTechInfo tInfo)
        {
            // An existing position keeps its stored object and updates it through UpdateInfo. The
            // ID map always stores the passed object, so after an update the two maps can hold
            // different objects for the same tech.
            if (CityTechnology.ContainsKey(tInfo.PosNum))
            {
                CityTechnology[tInfo.PosNum].UpdateInfo(tInfo);
            }
            else
            {
                CityTechnology.Add(tInfo.PosNum, tInfo);
            }

            cityTechnology[tInfo.ID] = tInfo;
        }

        /// <summary>
        /// 获取主城的科技信息
        /// </summary>
        /// <param name="posNum"></param>
        /// <returns></returns>
        public CityTechInfo GetCityTechInfo(int posNum)
        {
            CityTechInfo cityTechInfo = null;

            // Position 0 always returns null.
            if (posNum != 0 && CityTechnology.ContainsKey(posNum))
            {
                cityTechInfo = CityTechnology[posNum];
            }

            return cityTechInfo;
        }

        /// <summary>
        /// 根据科技ID获取主城的科技信息
        /// </summary>
        /// <param name="techId"></param>
        /// <returns></returns>
        public CityTechInfo GetCityTechInfoById(int techId)
        {
            CityTechInfo cityTechInfo = null;

            // Leaves the result null when the ID is absent.
            cityTechnology.TryGetValue(techId,out cityTechInfo);
            
            return cityTechInfo;
        }

        /// <summary>
        /// 通过请求刷新当前的科技信息 从服务器获取
        /// </summary>
        public void RefreshCurTechInfo()
        {
            NetMgr.Instance.UINetCastleMsg.showPop = true; //给与显示 就是服务器会返回error_id 0 且 Num 不为0  主要是主城 重建 时候 显示特殊
            NetMgr.Instance.UINetCastleMsg.Send_Get_TechnologyInfo_Request(DataMgr.Instance.UserData.UserID);
        }

        /// <summary>
        ///  某科技是否已研发
        /// </summary>
        /// <param name="techId"></param>
        /// <returns></returns>
        public bool IsDevelopedTech(int techId)
        {
            bool isDeveloped = false;

            // int.Parse throws if the Research table lacks a numeric position or level for techId.
            int position = int.Parse(ConfigMgr.Instance.getValue(techId, "position", "Research"));
            int level = int.Parse(ConfigMgr.Instance.getValue(techId, "level", "Research"));

            // With ReseState 0 the stored level must be above the tech's level; otherwise it only
            // has to be at least equal. With a stored level of 3, a level-3 tech counts as
            // developed only when ReseState is nonzero, while a level-2 tech counts in both cases.
            if (CityTechnology.ContainsKey(position))
            {
                if (CityTechnology[position].ReseState == 0)
                {
                    if (level < CityTechnology[position].Level)
                    {
                        isDeveloped = true;
                    }
                }
                else
                {
                    if (level <= CityTechnology[position].Level)
                    {
                        isDeveloped = true;
                    }
                }
            }
            
            return isDeveloped;
        }

        #endregion Public Methods
    }
