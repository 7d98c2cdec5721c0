/*
 * Keeps an endless, scrolling backdrop filled with tiles, which are its child sprites. At start it
 * picks the world's sprite from the player's current stage, paints the existing children with it
 * and finds the topmost one. Each frame, once that top tile drops below y = 0, it stacks a new
 * tile above it. An "EndCampaign" event moves on to the next sprite and covers each current tile
 * with a fade-in copy.
 */
using BaseFramework;
using System.Collections.Generic;
using UnityEngine;

namespace HeroStrike {
    public class GenerateBackgrounds : MonoBehaviour
    {
        public int currentBackgroundIndex;
        public GameObject backgroundPrefab;
        public GameObject backgroundFadeInPrefab;
        public List<Sprite> listBackgroundSprites;

        private GameObject lastBackground;

        private void Start()
        {
            // Every ten stages form one world, so stages 1–10 give world 0 and stage 25 gives
            // world 2. The modulo cycles the sprite index through 0–7, so world 9 uses sprite 1.
            int currentWorldIndex = (Singleton<MyPlayerManager>.GetInstance().currentStage - 1)/10;
            currentBackgroundIndex = currentWorldIndex % 8;
            UpdateCurrentBackgrounds();
            // This sets lastBackground, which Update reads every frame, so at least one child tile
            // must exist before play begins.
            GetCurrentLastBackground();
            EventManager.StartListening("EndCampaign", ChangeBackground);
        }


        // Update is called once per frame
        void Update()
        {
            // Only the topmost tile is tracked, so a single new tile is added each time the top
            // one scrolls below the origin.
            if (lastBackground.transform.position.y < 0)
            {
                GenerateNewBackground();
            }
        }

        void GenerateNewBackground()
        {
            float overlap = 0.15f;
            // The new tile sits one sprite height above the old one, minus 0.15 units. The overlap
            // keeps a seam from showing between the two tiles.
            Vector3 newPos = lastBackground.transform.position + new Vector3(0, lastBackground.GetComponent<SpriteRenderer>().bounds.size.y - overlap, 0);
            GameObject newBackground = GameObjectUtil.Instantiate(backgroundPrefab, newPos, null);
            newBackground.GetComponent<SpriteRenderer>().sprite = listBackgroundSprites[currentBackgroundIndex];
            newBackground.transform.SetParent(transform);
            lastBackground = newBackground;
        }

        void GetCurrentLastBackground()
        {
            foreach(Transform childTransform in transform)
            {
                if(lastBackground == null)
                {
                    lastBackground = childTransform.gameObject;
                }
                else
                {
                    // The child with the greatest y is the top of the stack and becomes the tile
                    // that Update watches.
                    if(childTransform.position.y > lastBackground.transform.position.y)
                    {
                        lastBackground = childTransform.gameObject;
                    }
                }
                    
            }
        }

        /// <summary>
        /// Moves on to the next sprite and wraps to 0 after the last one, so the list is walked in
        /// a cycle.
        /// </summary>
        void ChangeBackground(EventInfo info = null)
        {
            currentBackgroundIndex += 1;
            if(currentBackgroundIndex >= listBackgroundSprites.Count)
            {
                currentBackgroundIndex = 0;
            }
            ChangeSpriteCurrentBackgrounds();
        }

        void UpdateCurrentBackgrounds()
        {
            foreach (Transform childTransform in transform)
            {
                childTransform.GetComponent<SpriteRenderer>().sprite = listBackgroundSprites[currentBackgroundIndex];
            }
        }

        /// <summary>
        /// Places a fade-in copy carrying the new sprite over each existing tile. The copies are
        /// parented only after the loop, so the loop over this transform's children never reaches
        /// them.
        /// </summary>
        void ChangeSpriteCurrentBackgrounds()
        {
            List<GameObject> backgrounds = new List<GameObject>();
            foreach (Transform childTransform in transform)
            {
                GameObject newBackground = GameObjectUtil.Instantiate(backgroundFadeInPrefab, childTransform.position, null);
                newBackground.GetComponent<SpriteRenderer>().sprite = listBackgroundSprites[currentBackgroundIndex];
                backgrounds.Add(newBackground);
            }
            foreach(GameObject background in backgrounds)
            {
                background.transform.SetParent(transform);
            }
        }
    }
}
