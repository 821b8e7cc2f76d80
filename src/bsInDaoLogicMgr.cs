/*
 * Keeps the guide step list as an int array, reports the current step and whether a given step is
 * over, and passes the server reply for marking a step complete to any callback registered under
 * "do_markYinDaoComplete".
 */
using System.Collections;

public class bsInDaoLogicMgr
{
    private static bsInDaoLogicMgr _ins = null;
    public int[] guideStepArray;
	
    public static bsInDaoLogicMgr Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new bsInDaoLogicMgr();
                _ins.init();
            }
            return _ins;
        }
    }
    public void clearAll()
    {
        // With the array null, GetCurrentStep returns 0 and isStepOver reports every step as over.
        guideStepArray = null;
    }
    public void init()
    {
    }

    public void updateGuideStep(string sGuideStep)
    {
        // Replaces the whole array with the steps parsed from sGuideStep, using '|' as the
        // separator.
        guideStepArray = bsStrAnsy.strTrans_Dot_Int(sGuideStep, '|');
    }

    public void do_markYinDaoComplete(int returnCode, IDictionary d, packItem pack)
    {
        if (gameServerLinker.Ins.netPackItemCallBackList.ContainsKey("do_markYinDaoComplete"))
        {
            packItemCallback back = gameServerLinker.Ins.netPackItemCallBackList["do_markYinDaoComplete"];
            back(returnCode, d, pack);
        }
    }

    public int GetCurrentStep()
    {
        if (guideStepArray == null)
            return 0;

        if (guideStepArray.Length >= 1)
            return guideStepArray[0];

        return 0;
    }

    /// <summary>
    /// Returns false only when iStep is in the array, so the array lists steps not yet finished:
    /// with {3,5}, step 5 gives false, step 4 gives true and GetCurrentStep gives 3.
    /// </summary>
    public bool isStepOver(int iStep)
    {
        if (guideStepArray == null)
            return true;

        for (int i = 0; i < guideStepArray.Length; i++)
        {
            int stepItem = guideStepArray[i];
            if (iStep == stepItem)
                return false;
        }
        return true;
    }

}
