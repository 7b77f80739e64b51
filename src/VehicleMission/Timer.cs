/*
 * Keeps a countdown: Start and Reset store a deadline in Waiter equal to the current Game.GameTime
 * plus Interval. Start also sets Enabled, while Reset leaves it as it is. Nothing here tests
 * whether the deadline has passed; that is left to whoever reads Waiter.
 */
using GTA;
namespace VehicleMission
{
    public class Timer
    {
        private bool m_enabled = false;
        private int m_interval = 0;
        private int m_waiter = 0;

        public bool Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                m_enabled = value;
            }
        }
        public int Interval
        {
            get
            {
                return m_interval;
            }
            set
            {
                m_interval = value;
            }
        }
        public int Waiter
        {
            get
            {
                return m_waiter;
            }
            set
            {
                m_waiter = value;
            }
        }

        public Timer(int interval)
        {
            m_interval = interval;
            m_waiter = 0;
            m_enabled = false;
        }
        public Timer()
        {
            m_interval = 0;
            m_waiter = 0;
            m_enabled = false;
        }

        public void Start()
        {
            // Example: GameTime 10000 with Interval 5000 gives Waiter 15000. The checked sum
            // throws OverflowException instead of wrapping past int.MaxValue.
            m_waiter = checked(Game.GameTime + m_interval);
            m_enabled = true;
        }

        public void Reset()
        {
            // Only the deadline moves, so resetting a disabled timer does not enable it.
            m_waiter = checked(Game.GameTime + m_interval);
        }
    }
}
