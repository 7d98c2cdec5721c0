/*
 * Describes the monsters of each stage: its normal monsters with their levels and its boss. It
 * also holds the base coin rewards and base blood values that apply to every stage. Callers look
 * up a stage's monsters by its id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike
{
    [System.Serializable]
    public class NormalMonsterInfo
    {
        public string name;
        public int level;
    }


    [System.Serializable]
    public class StageMonsters
    {
        public int stageId;
        public List<NormalMonsterInfo> normalMonsterIds;
        public string bossName;
    }


    [CreateAssetMenu(fileName = "StageInfo", menuName = "HeroStrike/StageInfo", order = 7)]
    public partial class StageInformation : ScriptableObject
    {
        public float baseNormalBlood;

        public List<StageMonsters> listMonstersOfStages;


        public StageMonsters GetMonstersOfStage(int stageId)
        {
            // Ids above 100 wrap back into the authored range 1-100, so stage 250 reads the entry
            // for 50 and stage 200 the entry for 100. A null return means no entry matched.
            if(stageId > 100)
            {
                stageId = (stageId - 1) % 100 + 1;
            }
            foreach(StageMonsters monsters in listMonstersOfStages)
            {
                if(monsters.stageId == stageId)
                {
                    return monsters;
                }
            }
            return null;
        }
    }
}
