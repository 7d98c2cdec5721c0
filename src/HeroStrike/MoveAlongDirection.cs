/*
 * Moves the object in a straight line at a constant speed each frame. It can aim once at the
 * object named "MainChar" when it starts. "Stop" and "Resume" events pause and restart the motion.
 */
using BaseFramework;
using UnityEngine;

namespace HeroStrike {
    public class MoveAlongDirection : MonoBehaviour, IRecycle
    {
        public float speed;
        public Vector2 direction;
        public bool isDirectToMainChar;

        private Rigidbody2D body2D;
        private GameObject mainChar;
        private bool isStop;

        private void Awake()
        {
            body2D = GetComponent<Rigidbody2D>();

            mainChar = GameObject.Find("MainChar");
        }

        // Use this for initialization
        void Start()
        {
            isStop = false;
            // The aim is set only once, at start, so the object does not follow the main character
            // after that. If that character is missing, the direction set in the inspector is
            // kept.
            if (isDirectToMainChar && mainChar !=null)
            {
                direction = (mainChar.transform.position - transform.position).normalized;
            }
            GetComponent<MoveAlongDirection>().direction = direction;
            EventManager.StartListening("Stop", Stop);
            EventManager.StartListening("Resume", Resume);
        }

        // Update is called once per frame
        void Update()
        {
            if (!isStop)
            {
                // Normalizing makes the speed mean units per second, whatever the length of the
                // direction set in the inspector.
                Vector3 dir = direction.normalized;
                transform.position += (new Vector3(dir.x, dir.y, 0) * speed * Time.deltaTime);
            }
        }

        public void Restart()
        {
        }

        public void Shutdown()
        {
        }

        /// <summary>
        /// Only the per-frame movement stops. The direction and speed are kept, so Resume carries
        /// on along the same line.
        /// </summary>
        void Stop(EventInfo info)
        {
            isStop = true;
        }

        void Resume(EventInfo info)
        {
            isStop = false;
        }

    }
}
