/*
 * Uses the same w * 1000 + l key packing as CMatrix, with the same swapped unpacking;
 * CMRecognizeArea carries only a serial number.
 */
using UnityEngine;

    public class CMatrixArea {
        private int w;
        private int l;
        public CMatrixArea(int _w, int _l) {
            w = _w;
            l = _l;
        }
        public CMatrixArea(Vector2 v2) {
            w = (int)v2.x;
            l = (int)v2.y;
        }
        public int GetIndex() {
            return w * 1000 + l;
        }
        /// <summary>
        /// Example: key 2005 unpacks to (5, 2).
        /// </summary>
        public Vector2 GetV2(int index) {
            int _w = index % 1000;
            int _l = index / 1000;
            return new Vector2(_w, _l);
        }
        public Vector2 GetV2(string index) {
            return GetV2(int.Parse(index));
        }

    }

    public class CMRecognizeArea {
        public int serialNum;
        public CMRecognizeArea() { }
        public CMRecognizeArea(int _serialNum) {
            serialNum = _serialNum;
        }
        /// <summary>
        /// Copies the argument, not this instance.
        /// </summary>
        public CMRecognizeArea Clone(CMRecognizeArea _cmr) {
            return new CMRecognizeArea {
                serialNum = _cmr.serialNum
            };
        }

    }
