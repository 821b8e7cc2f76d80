/// <summary>
/// Runtime state for one mine door. createMineDoorRunData looks up the template by id and copies
/// its six _d fields into a new object. It sets invalidAttackTime to 0 and stores mt in tolite as
/// given, without checks. It returns null when no template matches the id.
/// </summary>
public class bsMineDoorRunData
{
	public  int 	id_d;
	public  int 	mineType_d;
	public  int 	position_d;
	public  int 	level_limit_d;
	public  int 	ascription_d;
	public	int		newOpenMine_d;


    public long invalidAttackTime;


	public	bsMineToliteRunData		tolite;
	public bsMineDoorRunData ()
	{
	}
	public static bsMineDoorRunData createMineDoorRunData(int id,bsMineToliteRunData mt)
	{
        bsMineDoorRunData _templet = bsIdBuildingMan.getMineDoorRunDataTplList(id);
		if(_templet != null)
		{
            // A new object is built instead of returning the template, so later writes to this
            // object's fields leave the template's fields unchanged.
            return new bsMineDoorRunData()
            {
                id_d = _templet.id_d,
                mineType_d = _templet.mineType_d,
                position_d = _templet.position_d,
                level_limit_d = _templet.level_limit_d,
                ascription_d = _templet.ascription_d,
                newOpenMine_d = _templet.newOpenMine_d,
                invalidAttackTime=0,
                tolite = mt,
            };            
           
		}
		return null;
	}
}
