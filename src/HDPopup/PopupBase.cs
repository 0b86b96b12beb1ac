using UnityEngine;
using DefineEnum;

namespace HDPopup
{
    /// <summary>
    /// Base of every popup. The engine's callbacks run the popup's hooks: InitializePopup on Awake,
    /// StartPopup on Start after the appear animation is started, EnablePopup and DisablePopup with
    /// activation, UpdatePopup and LateUpdatePopup every frame; PopupManager calls CreateInit once
    /// the popup is created and stacked.
    /// </summary>
    public abstract class PopupBase : MonoBehaviour
    {
        public GameObject       m_MeObject;
        public TweenPosition    m_TweenPosition;
        public TweenRotation    m_TweenRotation;
        public TweenScale       m_TweenScale;
        public TweenAlpha       m_TweenAlpha;
        public UIPanel          m_Panel;
        public GameObject       BackgroundObject;

        protected PopupAnimationType m_eAppearAnimationType;

        private void Awake()        { InitializePopup(); }
        private void Start()        { PlayAppearAnimation(); StartPopup(); }
        private void OnEnable()     { EnablePopup(); }
        private void OnDisable()    { DisablePopup(); }
        private void Update()       { UpdatePopup(); }
        private void LateUpdate()   { LateUpdatePopup(); }

        protected abstract void InitializePopup();
        protected abstract void StartPopup();
        protected abstract void EnablePopup();
        protected abstract void DisablePopup();
        protected abstract void UpdatePopup();
        protected abstract void LateUpdatePopup();

        protected virtual void CreateInit()
        {
        }

        internal void CallCreateInit()
        {
            CreateInit();
        }

        protected void SetAppearAnimationType(PopupAnimationType type)
        {
            m_eAppearAnimationType = type;
        }

        /// <summary>
        /// Plays the animation chosen with SetAppearAnimationType on the popup's own tween: Scale2
        /// plays m_TweenScale, Left plays m_TweenPosition. A popup without that tween just appears.
        /// </summary>
        private void PlayAppearAnimation()
        {
            UITweener tween = m_eAppearAnimationType == PopupAnimationType.Left ? (UITweener)m_TweenPosition : m_TweenScale;
            if (tween != null)
            {
                tween.PlayForward();
            }
        }

        public void ClosePopup()
        {
            PopupManager.instance.RemovePopup(this);
            Destroy(m_MeObject);
        }
    }
}
