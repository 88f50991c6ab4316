/*
 * Maps the ObjectBase lifecycle onto OnSystem hooks that subclasses override. Init, destroy and
 * the three per-frame updates each run the base step first and then the hook. Level load, level
 * unload and application focus arrive through public methods that only forward to their hooks, and
 * every hook is empty by default.
 */
using UnityEngine;

public abstract class SystemBase : ObjectBase {

	protected SystemBase()
	{
		
	}
	
	protected override void OnInit()
	{
		base.OnInit();
		// Subclasses reach OnSystemInit only after ObjectBase's own init has finished.
		OnSystemInit();		
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		OnSystemDestroy();
	}
	
	protected override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);
		OnSystemUpdate(deltaTime);
	}
	
	protected override void OnFixedUpdate(float deltaTime)
	{
		base.OnFixedUpdate(deltaTime);
		OnSystemFixedUpdate(deltaTime);
	}

	protected override void OnLateUpdate(float deltaTime)
	{
		base.OnLateUpdate(deltaTime);
		OnSystemLateUpdate(deltaTime);
	}
	
	public void OnLevelGoingUnload()
	{
		OnSystemLevelGoingUnload();
	}

	public void OnLevelWasLoaded(int levelId)
	{
		OnSystemLevelWasLoaded(levelId);
	}
	
	protected virtual void OnSystemInit()
	{
	}
	
	protected virtual void OnSystemDestroy()
	{
	}
	
	protected virtual void OnSystemUpdate(float deltaTime)
	{
	}
	
	protected virtual void OnSystemFixedUpdate(float deltaTime)
	{
	}
	
	protected virtual void OnSystemLateUpdate(float deltaTime)
	{		
	}
	
	protected virtual void OnSystemLevelGoingUnload()
	{
	}

	protected virtual void OnSystemLevelWasLoaded(int levelId)
	{
	}

    public void OnApplicationFocus(bool focus)
    {
        OnSystemApplicationFocus(focus);
    }

    protected virtual void OnSystemApplicationFocus(bool focus)
    {
    }
}
