/*
 * Builds a paged grid of numbered campaign buttons inside a scroll-view content object, then
 * slides that content one page width per navigation click. Awake finds the content object and the
 * three buttons by their marker component types under the object named Canvas. Start then reads
 * the player's best campaign and the campaign count, lays out every button across pages, swaps
 * sprites for locked and next-to-play campaigns, and wires the button listeners. NextPage and
 * PreviousPage change the page counter and the content offset together.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseFramework
{
    public class UICampaignManager : MonoBehaviour
    {
        public int numberItemEachPage;
        public GameObject campaignButton_Prefab;
        public Sprite unavailableCampaign;
        public Sprite highestCampaign;

        public Vector2 initialPos = new Vector2(0, 0);

        GameObject canvas;
        GameObject contentScrollView;
        GameObject nextPageButton;
        GameObject prevPageButton;
        GameObject closeCampaignButton;

        private int maxPage;
        private int minPage;

        int page = 1;
        int bestCampaign;

        void Awake()
        {
            AutoFindElementsByType();
        }

        void Start()
        {
            bestCampaign = Singleton<PlayerManager>.GetInstance().bestCampaign;

            // Ceiling division: with 23 campaigns and 10 per page this gives 2, and the remainder
            // of 3 adds a third page.
            maxPage = Singleton<GameManager>.GetInstance().gameInformation.numberCampaign / numberItemEachPage;
            if (Singleton<GameManager>.GetInstance().gameInformation.numberCampaign % numberItemEachPage != 0)
            {
                maxPage = maxPage + 1;
            }

            minPage = 1;

            if (maxPage == 1)
            {
                nextPageButton.SetActive(false);
                prevPageButton.SetActive(false);
            }

            for (int i = 0; i < Singleton<GameManager>.GetInstance().gameInformation.numberCampaign; i++)
            {
                int pageIndex = i / numberItemEachPage;

                int index = i % numberItemEachPage;

                // Each page is a grid five buttons wide, with 171.5-unit spacing, and rows go
                // downward from initialPos. Pages sit 1080 units apart horizontally. Example with
                // 10 per page: i = 17 gives page 1, index 7, row 1, column 2, so x = 1080 +
                // initialPos.x + 343 and y = initialPos.y - 171.5.
                int rowIndex = index / 5;

                int columnIndex = index % 5;

                GameObject campaignItem = Instantiate(campaignButton_Prefab);

                campaignItem.transform.position = new Vector3(pageIndex * 1080 + initialPos.x + (columnIndex * 171.5f), initialPos.y - (rowIndex * 171.5f), 0);

                // Passing false keeps the coordinates set above as the button's local position
                // inside the content, so the layout is relative to the scroll content.
                campaignItem.transform.SetParent(contentScrollView.transform, false);

                campaignItem.GetComponent<CampaignButton>().id = i + 1;

                campaignItem.GetComponentInChildren<Text>().text = (i + 1).ToString();

                // Ids are 1-based. With bestCampaign = 4, button 5 gets highestCampaign, buttons 6
                // and up get unavailableCampaign, and 1 to 4 keep the prefab sprite. Unlocking all
                // skips both sprite swaps.
                if (!Singleton<GameManager>.GetInstance().gameInformation.unlockAllCampaigns)
                {
                    if (i + 1 == bestCampaign + 1)
                    {
                        campaignItem.GetComponent<Image>().sprite = highestCampaign;
                    }
                    else if (i + 1 > bestCampaign)
                    {
                        campaignItem.GetComponent<Image>().sprite = unavailableCampaign;
                    }
                }

            }

            nextPageButton.GetComponent<Button>().onClick.AddListener(() => NextPage());
            prevPageButton.GetComponent<Button>().onClick.AddListener(() => PreviousPage());
            closeCampaignButton.GetComponent<Button>().onClick.AddListener(() => CloseCampaign());
        }

        public void NextPage()
        {
            Singleton<SoundManager>.GetInstance().PlayClickSound();

            if (page < maxPage)
            { 
                page++;

                // Moving the content left by the same 1080 used between pages brings the next page
                // into view. The click sound plays even when already on the last page.
                Vector3 targetPosition = contentScrollView.transform.localPosition - new Vector3(1080, 0, 0);

                StartCoroutine(contentScrollView.GetComponent<AnimationUtil>().MovePosition(contentScrollView.transform.localPosition, targetPosition, true));
            }
        }

        public void PreviousPage()
        {
            Singleton<SoundManager>.GetInstance().PlayClickSound();

            if (page > minPage)
            { 
                page--;

                // Moving right by one page width reveals the previous page. Nothing moves when
                // already on page 1.
                Vector3 targetPosition = contentScrollView.transform.localPosition + new Vector3(1080, 0, 0);

                StartCoroutine(contentScrollView.GetComponent<AnimationUtil>().MovePosition(contentScrollView.transform.localPosition, targetPosition, true));
            }
        }

        public void CloseCampaign()
        {
            // Sends the "Menu" event with no payload; what closes or opens depends on the
            // listeners registered for it.
            EventManager.TriggerEvent("Menu", null);
        }

        private void AutoFindElementsByType()
        {
            canvas = GameObject.Find("Canvas");

            contentScrollView = GetElement(typeof(ChooseCampaign_ContentScrollView));

            nextPageButton = GetElement(typeof(ChooseCampaign_NextPageButton));

            prevPageButton = GetElement(typeof(ChooseCampaign_PrevPageButton));

            closeCampaignButton = GetElement(typeof(ChooseCampaign_CloseCampaignButton));
        }

        /// <summary>
        /// Searches everything under Canvas, inactive objects included, and returns the first
        /// match's GameObject or null. Start uses all four found elements directly.
        /// </summary>
        private GameObject GetElement(System.Type type)
        {
            if (canvas.transform.GetComponentInChildren(type, true) != null)
                return canvas.transform.GetComponentInChildren(type, true).gameObject;

            return null;
        }
    }
}
