/*
 * Holds one car's record as plain get/set properties with no checks: an integer ID, the current
 * and previous StateMetaData entries, a CarState value, a remark and a user number.
 */
namespace Domain
{
    public class Car
    {
        /// <summary>
        /// Starts at 0 until assigned, which matches no named CarState member because Start is 1.
        /// </summary>
        private Utilities.CarState m_State;
        private int m_User;
        /// <summary>
        /// Stays int.MinValue unless the constructor with arguments or the CarID setter assigns it.
        /// </summary>
        private int m_CarID = int.MinValue;

        private StateMetaData m_CurrentState = null;
        private StateMetaData m_PreviousState = null;
        private string m_Remark = string.Empty;
        
        public Car(){}
        public Car(int carID, StateMetaData currentState, 
            StateMetaData previousState, Utilities.CarState state,
            string remark, int user)
        {
            m_CarID = carID;
            // The ID goes straight to its field while the rest go through their setters, and null
            // states or a null remark are stored as given.
            CurrentState = currentState;
            PreviousState = previousState;
            State = state;
            Remark = remark;
            User = user;
        }

        public int CarID
        {
            get { return m_CarID; }
            set { m_CarID = value; }
        }

        /// <summary>
        /// 車輛「當前」的執行狀態
        /// </summary>
        public StateMetaData CurrentState
        {
            get { return m_CurrentState; }
            set { m_CurrentState = value; }
        }

        /// <summary>
        /// 上一個已完成的狀態
        /// </summary>
        public StateMetaData PreviousState
        {
            get { return m_PreviousState; }
            set { m_PreviousState = value; }
        }

        /// <summary>
        /// 車輛執行狀態
        /// </summary>
        public Utilities.CarState State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        /// <summary>
        /// 狀態註記
        /// </summary>
        public string Remark
        {
            get { return m_Remark; }
            set { m_Remark = value; }
        }
        public int User
        {
            get { return m_User; }
            set { m_User = value; }
        }
    }
}
