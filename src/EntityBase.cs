using UnityEngine;
using System.Collections.Generic;

public class EntityBase : MonoBehaviour 
{
	public int	m_iInstanceID ;
	public int asd = 0;
	/// <summary>
	/// Awake This instance.
	/// </summary>为进入world的Awake通知
	
	public virtual void	Awake()
	{
		// Registering in Awake puts the entity in GameWorld before any Start runs.
		CreateModel();
	}
	
	public virtual void	CreateModel()
	{
		if(gameObject)
		{
			m_iInstanceID = gameObject.GetInstanceID();
			// The check skips a repeat registration when CreateModel is called again after Awake.
			if(!GameWorld.Instance.Entities.ContainsKey(m_iInstanceID))
			{
				GameWorld.Instance.Entities.Add(m_iInstanceID,this);
			}
		}
	}

	/// <summary>
	/// Raises the enter world event.
	/// </summary>
	public virtual void	OnEnterWorld()
	{
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	public virtual void OnDestroy()
	{
		// Removes by the stored ID; if CreateModel never set it, the key is 0.
		GameWorld.Instance.Entities.Remove(m_iInstanceID);
	}
}
