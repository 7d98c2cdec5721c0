using System.Collections.Generic;
using UnityEngine;
using BaseFramework;

namespace HeroStrike{
public class Ship : MonoBehaviour
{
    [Header("Ship information")]
    public ShipSize size;
    public Sprite smallShip;
    public Sprite mediumShip;
    public Sprite bigShip;
    public Sprite hugeShip;

    public List<Vector3> characterPosOnSmallShip;
    public List<Vector3> characterPosOnMediumShip;
    public List<Vector3> characterPosOnBigShip;
    public List<Vector3> characterPosOnHugeShip;

    [Header("Mercenary")]
    public GameObject mercenaryPrefab;
    public GameObject allCharacters;

    private RoamAroundAPoint roamComponent;
    private SpriteRenderer spriteRenderer;
    private int currentNumberCharactersOnShip;
    private GameObject lastMercenary;


    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        roamComponent = GetComponent<RoamAroundAPoint>();
    }

    // Start is called before the first frame update
    void Start()
    {
        lastMercenary = null;
        currentNumberCharactersOnShip = 0;
        EventManager.StartListening("NewMercenary", CreateNewMercenary);

        roamComponent.StartRoam();

        // Init menu items have level > 0
        for (int i = 0; i < Singleton<MyPlayerManager>.GetInstance().mercenaryLevels.Length; i++) {
            if (Singleton<MyPlayerManager>.GetInstance().mercenaryLevels[i] != 0) {
                lastMercenary = CheckNewMercenary(i, Singleton<MyPlayerManager>.GetInstance().mercenaryLevels[i]);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void CreateNewMercenary(EventInfo info) 
    {
        info.eventInteger.TryGetValue("id", out int id);
        CheckNewMercenary(id);
    }

    GameObject CheckNewMercenary(int id, int level = 1)
    {
        MercenaryItem item = Singleton<GameData>.GetInstance().mercenaryInformation.items[id];
        if (item.type == MercenaryItemType.HERO) 
        {
            // Generate Character
            GameObject obj = GameObjectUtil.Instantiate(mercenaryPrefab, Vector3.zero);
            obj.transform.SetParent(allCharacters.transform, false);
            List<Vector3> posOnShip = GetPosOnShip();
            obj.transform.localPosition = posOnShip[currentNumberCharactersOnShip];

            if (obj.transform.localPosition.x > 0)
                obj.transform.localScale = new Vector3(-obj.transform.localScale.x, obj.transform.localScale.y, 0);

            obj.GetComponent<Mercenary>().id = id;
            obj.GetComponent<Mercenary>().level = level;
            obj.GetComponent<Mercenary>().SetAttackSpeed(item.secondsPerAttack);
            obj.GetComponent<Mercenary>().SetAnimatorController(item.animatorController);

            currentNumberCharactersOnShip ++;

            return obj;
        }
        else 
        {
            this.size = item.boatSize;
            SetSpriteOfShip();

            List<Vector3> posOnShip = GetPosOnShip();

            // Update all character posOnShip to the latest
            int i = 0;
            foreach (Transform allChild in allCharacters.transform) {
                allChild.localPosition = posOnShip[i];

                if (allChild.localPosition.x > 0)
                    allChild.localScale = new Vector3(-Mathf.Abs(allChild.localScale.x), allChild.localScale.y, 0);
                else 
                    allChild.localScale = new Vector3(Mathf.Abs(allChild.localScale.x), allChild.localScale.y, 0);
                    
                i ++;
            }

            return lastMercenary;
        }
    }

    List<Vector3> GetPosOnShip() 
    {
        List<Vector3> returnVal = null;
        if (size == ShipSize.SMALL) {
            returnVal = characterPosOnSmallShip;
        }
        else if (size == ShipSize.MEDIUM)
        {
            returnVal = characterPosOnMediumShip;
        }
        else if (size == ShipSize.BIG) 
        {
            returnVal = characterPosOnBigShip;
        }
        else if (size == ShipSize.HUGE)
        {
            returnVal = characterPosOnHugeShip;
        }

        return returnVal;
    }

    void SetSpriteOfShip() 
    {
        switch(size) {
            case ShipSize.SMALL:
                spriteRenderer.sprite = smallShip;
                break;
            case ShipSize.MEDIUM:
                spriteRenderer.sprite = mediumShip;
                break;

            case ShipSize.BIG:
                spriteRenderer.sprite = bigShip;
                break;

            case ShipSize.HUGE:
                spriteRenderer.sprite = hugeShip;
                break;
        }
    }
}
}
