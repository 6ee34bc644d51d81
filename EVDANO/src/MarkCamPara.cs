/*
 * Serializable camera settings for a mark: two on/off switches and two six-entry integer arrays,
 * with constructors that copy another instance.
 */
using System;

namespace EVDANO
{
   [Serializable]
    public class MarkCamPara
    {
        //根据不通相机类型的参数
       //照明开关
        public bool mLightOn;
        //漫射照明开关
        public bool mLedOn;
        //相机参数
        public int[] mParaCam;
        //漫射光照参数
        public int[] mParaLed;
        public MarkCamPara()
        {
            mLightOn = false;
            mLedOn = false;
            mParaCam = new int[6];
            mParaLed = new int[6];
        }
        /// <summary>
        /// The arrays are always null at this point, so both are allocated with six slots and
        /// filled from para. para's arrays must hold at least six values.
        /// </summary>
        public MarkCamPara(MarkCamPara para)
        {
            mLightOn = para.mLightOn;
            mLedOn = para.mLedOn;
            if (mParaCam == null) mParaCam = new int[6];
            if (mParaLed == null) mParaLed = new int[6];
            for (int i = 0; i < 6; i++)
            {
                mParaCam[i] = para.mParaCam[i];
                mParaLed[i] = para.mParaLed[i];
            }
        }
        /// <summary>
        /// Same copy as above, but the two switches come from the arguments instead of para, so the
        /// copy keeps para's array values with the given switches.
        /// </summary>
        public MarkCamPara(MarkCamPara para,bool light, bool led)
        {
            mLightOn = light;
            mLedOn =led;
            if (mParaCam == null) mParaCam = new int[6];
            if (mParaLed == null) mParaLed = new int[6];
            for (int i = 0; i < 6; i++)
            {
                mParaCam[i] = para.mParaCam[i];
                mParaLed[i] = para.mParaLed[i];
            }
        }
    }
}
