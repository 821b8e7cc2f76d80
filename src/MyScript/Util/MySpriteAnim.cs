/*
 * Plays a frame animation from a texture sheet cut into xTile by yTile cells. Mode 1 shifts the
 * material's texture offset; mode 2 rewrites the UVs of a four-vertex mesh. Start or the
 * constructor computes the per-cell step sizes, and Init resets the frame and caches the renderer
 * and shared mesh of m_Go. Update then moves on one frame whenever more than interval seconds have
 * passed since the last change. Frames run from iBeginFrame to iEndFrame and wrap; a positive
 * iLoopTimes counts the wraps down and ends playback at zero, while zero loops forever.
 */
using UnityEngine;

namespace MyScript.Util
{
    public class MySpriteAnim : MonoBehaviour
    {
        public int iAniType = 0;   //动画类型;1 使用uv偏移  2 使用顶点变化
        public int xTile = 1;           //x分离 
        public int yTile = 1;           //y分离
        public float interval = 3;         //播放速度
        private int _curFrame = 0;          //当前播放的帧数
        private int _totalFrame = 0;        //总帧数
        private int _x;                 //x下标算出
        private int _y;                 //y下标算出
        private float _xOffset;         //x偏移算出的结果值
        private float _yOffset;         //y偏移算出的结果值
        private float _xMove;           //x每帧移动量
        private float _yMove;           //y每帧移动量
        /// <summary>
        /// Decremented in place by Update, so the remaining count is not restored by SetAnim or
        /// Init.
        /// </summary>
        public int iLoopTimes;
        public int iBeginFrame;
        public int iEndFrame;
        private float _timer;
        private bool bPlayEnd;
        public bool bStopToBegin = false;
        public bool bStopToHide = false;
        public float fAniBeginTime = 0;//动画开始播放时间
        public float fAniLifeTime = 0;//播放时间

        /// <summary>
        /// Must be set before Start, because Init reads its Renderer and MeshFilter.
        /// </summary>
        public GameObject m_Go;

        private Renderer _renderer;
        private Mesh _mesh;
        /// <summary>
        /// A single reused buffer: every mode 2 frame overwrites its four entries and then assigns
        /// it to the mesh.
        /// </summary>
        private Vector2[] _uv = new Vector2[4];

        public MySpriteAnim(GameObject obj, int iAniType, int iTilingX, int iTilingY, float fInterval, int iLoopTimes, int iBeginFrame, int iEndFrame, bool bStopToBegin, bool bStopToHide)
        {
            m_Go = obj;
            xTile = iTilingX;
            yTile = iTilingY;
            this.iAniType = iAniType;
            interval = fInterval;
            this.iLoopTimes = iLoopTimes;
            this.iBeginFrame = iBeginFrame;
            this.iEndFrame = iEndFrame;
            this.bStopToBegin = bStopToBegin;
            this.bStopToHide = bStopToHide;
            _xMove = 1 / (float)xTile;//单帧x移动量
            _yMove = 1 / (float)yTile;//单帧y移动量
            Init();
        }

        /// <summary>
        /// Recomputes the cell sizes from the inspector values, because no constructor arguments
        /// reach a component added in the editor.
        /// </summary>
        void Start()
        {
            _xMove = 1 / (float)xTile;//单帧x移动量
            _yMove = 1 / (float)yTile;//单帧y移动量
            Init();
            Play();
        }

        /// <summary>
        /// Switches to a new frame range and restarts from its first frame; Init also clears the
        /// end flag and restarts the timer, so the next frame change waits a full interval.
        /// </summary>
        public void SetAnim(int iBeginFrame,int iEndFrame)
        {
            this.iBeginFrame = iBeginFrame;
            this.iEndFrame = iEndFrame;
            fAniBeginTime = 0;
            fAniLifeTime = 0;
            Init();
        }

        /// <summary>
        /// When either tile count is zero or iLoopTimes is negative, the method returns before the
        /// renderer and mesh are cached.
        /// </summary>
        private void Init()
        {
            _curFrame = iBeginFrame;//当前帧
            _timer = Time.time;
            if (xTile == 0 || yTile == 0)
            {
                Debuger.LogError("xTile和yTile不能为0");
                return;
            }
            if (iLoopTimes < 0)
            {
                Debuger.LogError("iLoopTimes小于0");
                return;
            }
            _totalFrame = xTile * yTile;
            _renderer = m_Go.GetComponent<Renderer>();
            _mesh = m_Go.GetComponent<MeshFilter>().sharedMesh;
            bPlayEnd = false;

            // Mode 2 writes exactly four UVs. A mesh with more UVs is only reported here, and Init
            // still continues.
            if (_mesh.uv.Length > 4 && iAniType == 2)
            {
                Debuger.LogError("this mesh does not fit this type");
            }
        }
        /// <summary>
        /// Only clears the end flag; the current frame and the timer are left as they were.
        /// </summary>
        public void Play()
        {
            bPlayEnd = false;
        }
        public void Stop()
        {
            bPlayEnd = true;
        }
        /// <summary>
        /// True after Stop or once the loop count has run out; GetPlayeStatus returns the same
        /// flag.
        /// </summary>
        public bool IsEnd()
        {
            return bPlayEnd;
        }
        public bool GetPlayeStatus()
        {
            return bPlayEnd;
        }
        public void Update()
        {
            if (xTile == 0 || yTile == 0)
            {
                return;
            }

            if (bPlayEnd)
            {
                if (bStopToBegin)
                {
                    // Cells are numbered row by row from the top, while UV y grows upward, so the
                    // row is flipped. With xTile 4 and yTile 2, frame 5 gives _x 1 and _y 0, which
                    // is offset (0.25, 0); frame 0 gives (0, 0.5).
                    _x = iBeginFrame % xTile;//x分离之后在X轴上的下标
                    _y = yTile - 1 - iBeginFrame / xTile;//y分离之后在y轴上的下标
                    _xOffset = (float)_x / (float)xTile;//x偏移计算
                    _yOffset = (float)_y / (float)yTile;//y偏移计算
                    _renderer.material.mainTextureOffset = new Vector2(_xOffset, _yOffset);//根据x、y偏移计算结果，使texture纹理偏移
                }
                return;
            }

            if (Time.time > _timer + interval)
            {
                _curFrame++;
                // Playback wraps only after iEndFrame has been shown. With iLoopTimes 2, the first
                // wrap leaves 1 and the second reaches 0, which stops the animation before the
                // begin frame is drawn again, so the range plays twice.
                if (_curFrame > iEndFrame)
                {
                    _curFrame = iBeginFrame;
                    if (iLoopTimes > 0)
                    {
                        iLoopTimes--;
                        if (iLoopTimes == 0)
                        {
                            bPlayEnd = true;
                            return;
                        }
                    }
                }
                if (iAniType == 1)
                {
                    _x = _curFrame % xTile;//x分离之后在X轴上的下标
                    _y = yTile - 1 - _curFrame / xTile;//y分离之后在y轴上的下标
                    _xOffset = (float)_x / (float)xTile;//x偏移计算
                    _yOffset = (float)_y / (float)yTile;//y偏移计算
                    _renderer.sharedMaterial.mainTextureOffset = new Vector2(_xOffset, _yOffset);//根据x、y偏移计算结果，使texture纹理偏移
                    _timer = Time.time;
                }
                else if (iAniType == 2)
                {
                    // Builds the cell's corner UVs in the order top-left, top-right, bottom-left,
                    // bottom-right, so the mesh vertices have to follow that order. With a 4 by 2
                    // sheet, frame 5 gives a base of (0.25, 0), corners (0.25, 0.5), (0.5, 0.5),
                    // (0.25, 0) and (0.5, 0).
                    Vector2 _VetexOffset = new Vector2();
                    _VetexOffset.x = _curFrame % xTile * _xMove;
                    _VetexOffset.y = (yTile - _curFrame / xTile - 1) * _yMove;
                    _uv[0].x = _VetexOffset.x;
                    _uv[0].y = _VetexOffset.y + _yMove;
                    
                    _uv[1].x = _VetexOffset.x + _xMove;
                    _uv[1].y = _VetexOffset.y + _yMove;
                    
                    _uv[2].x = _VetexOffset.x;
                    _uv[2].y = _VetexOffset.y;
                    
                    _uv[3].x = _VetexOffset.x + _xMove;
                    _uv[3].y = _VetexOffset.y;
                    
                    _mesh.uv = _uv;
                    _timer = Time.time;
                }
            }
        }
    }
}
