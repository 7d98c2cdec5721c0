/*
 * Base for menu panels: it holds the item prefab and the row layout vectors, and finds the close
 * button, content and item container by searching its own children for their component types.
 * Subclasses call AutoFindElementsByType before using those three fields, then override
 * GenerateItems to fill the container.
 */
using UnityEngine;
using System;

namespace HeroStrike
{
    public class UICommonMenu : MonoBehaviour
    {
        public GameObject menuItemPrefab;
        public Vector3 basePosition;
        public Vector3 deltaPosition;

        protected GameObject closeButton;
        protected GameObject content;
        protected GameObject allItems;

        protected void Awake()
        {
        }
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        protected virtual void GenerateItems()
        {

        }

        protected virtual void AutoFindElementsByType()
        {
            closeButton = GetElement(typeof(HeroStrikeUI_Menu_CloseButton));
            content = GetElement(typeof(HeroStrikeUI_Menu_Content));
            allItems = GetElement(typeof(HeroStrikeUI_Menu_Items));
        }

        /// <summary>
        /// Returns the GameObject of the first component of the given type on this object or its
        /// children, inactive ones included, or null if there is none.
        /// </summary>
        protected GameObject GetElement(Type type)
        {
            if (transform.GetComponentInChildren(type, true) != null)
            {
                return transform.GetComponentInChildren(type, true).gameObject;
            }
            return null;
        }
    }
}
