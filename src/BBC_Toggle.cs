/*
 * Per-genre subclasses of ToggleBase that add no behaviour of their own, so everything they do
 * comes from ToggleBase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

    public class ActionToggle : ToggleBase
    {
    }

    /// <summary>
    /// AdventureToggle and the toggles after it declare empty Start and Update methods;
    /// ActionToggle and CrimeToggle declare neither.
    /// </summary>
    public class AdventureToggle : ToggleBase
    {
        private void Start()
        {
        }

        private void Update()
        {
        }
    }

    public class ComedyToggle : ToggleBase
    {
        private void Start()
        {
        }

        private void Update()
        {
        }
    }

    public class CrimeToggle : ToggleBase
    {
    }

    public class FantasyToggle : ToggleBase
    {
        private void Start()
        {
        }

        private void Update()
        {
        }
    }

    public class HistoryToggle : ToggleBase
    {
        private void Start()
        {
        }

        private void Update()
        {
        }
    }

    public class MartialArtsToggle : ToggleBase
    {
        private void Start()
        {
        }

        private void Update()
        {
        }
    }
