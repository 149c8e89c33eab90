// Stand-in for QFramework's UI kit (not the toolkit itself): a panel is built from the layout
// Resources/UIPrefabs/<panel class>.prefab under one UI root in the scene, its fields bound to the
// objects of their names.
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace QFramework
{
    public interface IUIData
    {
    }

    public class UIPanelData : IUIData
    {
    }

    public class QMsg
    {
    }

    public static class UIKit
    {
        /// <summary>
        /// Builds the panel and runs OnInit, OnOpen and OnShow; a panel already open runs OnOpen and
        /// OnShow again on the same copy.
        /// </summary>
        public static T OpenPanel<T>(IUIData uiData = null) where T : UIPanel
        {
            var panel = Find<T>();
            if (panel == null)
            {
                var root = Scene.roots.FirstOrDefault(g => g.name == "UIRoot") ?? new GameObject("UIRoot");
                panel = Object.Instantiate(Resources.Load<GameObject>("UIPrefabs/" + typeof(T).Name), root.transform).GetComponent<T>();
                Bind(panel, panel.transform);
                panel.Init(uiData);
            }
            panel.Open(uiData);
            return panel;
        }

        public static void ClosePanel<T>() where T : UIPanel => Find<T>()?.CloseSelf();

        static T Find<T>() where T : UIPanel =>
            Scene.roots.FirstOrDefault(g => g.name == "UIRoot")?.transform.children.Select(t => t.GetComponent<T>()).FirstOrDefault(p => p != null);

        /// <summary>
        /// Sets each public or [SerializeField] component field to that component of the nearest
        /// object below of the field's name; a UIElement's own fields bind below it.
        /// </summary>
        static void Bind(Component owner, Transform root)
        {
            foreach (var field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!typeof(Component).IsAssignableFrom(field.FieldType) || !(field.IsPublic || field.IsDefined(typeof(SerializeField)))) continue;
                var level = root.children.ToList();
                while (level.Count > 0 && level.All(t => t.gameObject.name != field.Name)) level = level.SelectMany(t => t.children).ToList();
                var found = level.FirstOrDefault(t => t.gameObject.name == field.Name)?.gameObject.GetComponent(field.FieldType);
                field.SetValue(owner, found);
                if (found is UIElement) Bind(found, found.transform);
            }
        }
    }

    public abstract class UIPanel : MonoBehaviour
    {
        protected IUIData mUIData;

        protected abstract void ClearUIComponents();
        protected abstract void ProcessMsg(int eventId, QMsg msg);
        protected abstract void OnInit(IUIData uiData);
        protected abstract void OnOpen(IUIData uiData);
        protected abstract void OnShow();
        protected abstract void OnHide();
        protected abstract void OnClose();

        internal void Init(IUIData uiData)
        {
            mUIData = uiData;
            OnInit(uiData);
        }

        internal void Open(IUIData uiData)
        {
            OnOpen(uiData);
            OnShow();
        }

        /// <summary>Runs OnClose and ClearUIComponents and takes the panel out of the scene.</summary>
        public void CloseSelf()
        {
            OnClose();
            ClearUIComponents();
            Destroy(gameObject);
        }
    }

    public abstract class UIElement : MonoBehaviour
    {
        public abstract string ComponentName { get; }

        protected abstract void OnBeforeDestroy();
    }
}
