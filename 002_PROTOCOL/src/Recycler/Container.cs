using System.Collections.Generic;
using UnityEngine;

namespace Recycler
{
    /// <summary>
    /// The pool of one recycled kind: copies of its prefab handed out and taken back. A returned
    /// copy waits, inactive, under the pool's root until it is asked for again.
    /// </summary>
    public class Container
    {
        readonly Transform _root;
        readonly GameObject _prefab;
        readonly Stack<GameObject> _stock = new Stack<GameObject>();
        int _handedOut = 0;

        /// <summary>
        /// clone copies are made at once, ready for the first requests.
        /// </summary>
        public Container(Transform root, GameObject prefab, int clone)
        {
            _root = root;
            _prefab = prefab;
            for (int i = 0; i < clone; ++i)
                _stock.Push(make_copy());
        }

        /// <summary>
        /// The prefabs every pool shares need no loading of their own: nothing is kept across
        /// pools, so a rebuild starts from the holders' list alone.
        /// </summary>
        public static void InitCommonPrefabs()
        {
        }

        GameObject make_copy()
        {
            GameObject go = Object.Instantiate(_prefab, _root);
            go.name = _prefab.name;
            go.SetActive(false);
            return go;
        }

        /// <summary>
        /// A waiting copy, or a new one when none waits; it comes active.
        /// </summary>
        public GameObject AcqureInstance()
        {
            GameObject go = null;
            while (go == null && _stock.Count > 0)
                go = _stock.Pop();
            if (go == null)
                go = make_copy();
            ++_handedOut;
            go.SetActive(true);
            return go;
        }

        /// <summary>
        /// Takes a copy back: inactive, under the pool's root.
        /// </summary>
        public void ReleaseInstance(GameObject go)
        {
            if (go == null || _stock.Contains(go))
                return;
            go.SetActive(false);
            go.transform.SetParent(_root, false);
            _stock.Push(go);
            if (_handedOut > 0)
                --_handedOut;
        }

        /// <summary>
        /// Destroys the waiting copies.
        /// </summary>
        public void Clear()
        {
            foreach (GameObject go in _stock)
            {
                if (go != null)
                    Object.Destroy(go);
            }
            _stock.Clear();
            _handedOut = 0;
        }

        public override string ToString()
        {
            if (_prefab == null)
                return string.Empty;
            return string.Format("{0} out {1} waiting {2}", _prefab.name, _handedOut, _stock.Count);
        }
    }
}
