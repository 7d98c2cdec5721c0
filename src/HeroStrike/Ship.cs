/*
 * Holds the mercenary characters on a ship whose size sets both its sprite and its list of local
 * seat positions. On Start it listens for NewMercenary and rebuilds the crew from the saved
 * mercenary levels. A hero item spawns a character at the next free seat. Any other item changes
 * the boat size, swaps the sprite and moves every existing character onto the new size's seats.
 * The seat lists must hold at least as many entries as there are characters.
 */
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
    /// <summary>
    /// Number of heroes spawned so far, which is also the index of the next seat.
    /// </summary>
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
                // For a boat item CheckNewMercenary returns the previous lastMercenary, so this
                // keeps the most recent hero.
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
        // With no "id" key, TryGetValue leaves id at 0.
        info.eventInteger.TryGetValue("id", out int id);
        // Mercenaries added by the event start at the default level 1.
        CheckNewMercenary(id);
    }

    GameObject CheckNewMercenary(int id, int level = 1)
    {
        MercenaryItem item = Singleton<GameData>.GetInstance().mercenaryInformation.items[id];
        if (item.type == MercenaryItemType.HERO) 
        {
            // Generate Character
            GameObject mercenary = GameObjectUtil.Instantiate(mercenaryPrefab, Vector3.zero);
            mercenary.transform.SetParent(allCharacters.transform, false);
            List<Vector3> posOnShip = GetPosOnShip();
            // The third hero spawned takes posOnShip[2].
            mercenary.transform.localPosition = posOnShip[currentNumberCharactersOnShip];

            // Characters to the right of centre are mirrored by negating the x scale.
            if (mercenary.transform.localPosition.x > 0)
                mercenary.transform.localScale = new Vector3(-mercenary.transform.localScale.x, mercenary.transform.localScale.y, 0);

            mercenary.GetComponent<Mercenary>().id = id;
            mercenary.GetComponent<Mercenary>().level = level;
            mercenary.GetComponent<Mercenary>().SetAttackSpeed(item.secondsPerAttack);
            mercenary.GetComponent<Mercenary>().SetAnimatorController(item.animatorController);

            currentNumberCharactersOnShip ++;

            return mercenary;
        }
        else 
        {
            this.size = item.boatSize;
            SetSpriteOfShip();

            List<Vector3> posOnShip = GetPosOnShip();

            // Update all character posOnShip to the latest
            int i = 0;
            // Children are reseated in hierarchy order, so child i takes seat i.
            foreach (Transform character in allCharacters.transform) {
                character.localPosition = posOnShip[i];

                // Abs keeps this correct on repeat calls: right-side characters always end with a
                // negative x scale and left-side ones with a positive one.
                if (character.localPosition.x > 0)
                    character.localScale = new Vector3(-Mathf.Abs(character.localScale.x), character.localScale.y, 0);
                else 
                    character.localScale = new Vector3(Mathf.Abs(character.localScale.x), character.localScale.y, 0);
                    
                i ++;
            }

            return lastMercenary;
        }
    }

    /// <summary>
    /// Returns null if size is none of the four listed values.
    /// </summary>
    List<Vector3> GetPosOnShip() 
    {
        List<Vector3> positions = null;
        if (size == ShipSize.SMALL) {
            positions = characterPosOnSmallShip;
        }
        else if (size == ShipSize.MEDIUM)
        {
            positions = characterPosOnMediumShip;
        }
        else if (size == ShipSize.BIG) 
        {
            positions = characterPosOnBigShip;
        }
        else if (size == ShipSize.HUGE)
        {
            positions = characterPosOnHugeShip;
        }

        return positions;
    }

    void SetSpriteOfShip() 
    {
        // With no default case, an unlisted size keeps the current sprite.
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
