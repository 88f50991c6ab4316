/*
 * Base for tutorial steps: the public Init, Update and Destroy calls each forward to a protected
 * virtual hook for subclasses. The five step classes here override only OnDestroy, and each
 * override just calls the empty base.
 */
using UnityEngine;

public abstract class TutorialLogic
{
	public void Init()
	{
		OnInit();
	}
	
	public void Update(float deltaTime)
	{
		OnUpdate(deltaTime);
	}

	public void Destroy()
	{
		OnDestroy();
	}

	protected virtual void OnInit()
	{ }

	protected virtual void OnUpdate(float deltaTime)
	{ }

	protected virtual void OnDestroy()
	{ }
}

public class TL_StartGame : TutorialLogic
{

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
public class TL_SelectLevel : TutorialLogic
{

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
public class TL_StartLevel : TutorialLogic
{

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
public class TL_StartJump : TutorialLogic
{

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
public class TL_StartAttack : TutorialLogic
{

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
