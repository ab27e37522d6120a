/*
 * Small contracts shared across game systems: animation-state and grid-cell receivers extend
 * IEventSystemHandler, so Unity's ExecuteEvents can dispatch to them, and a profile data provider
 * is queried only after IsReady. A skeleton animation contract exposes three bone-update events
 * plus LateUpdate.
 */
using UnityEngine.EventSystems;

public interface IAnimStateEventReceiever : IEventSystemHandler
{
	void StateFinished();
}

public interface IBeatbookMyChannelPageDataProvider
{
	bool IsReady { get; }
	bool IsPlayer();
	bool IsOnline();
	bool IsBoy();
	string Name();
	string ZenmetorID();
	string FacebookName();
	int NumFans();
	int StreetCred();
	int Style();
	int Rank();
	string GetLatestRapTitle();
	string GetLatestRap();
	string GetLatestRapUID();
	long GetLatestRapSales();
	string RelationShipSatus();
	string AboutMe();
	string Motto();
	string CurrentLocation();
}

public interface IGridCollider : IEventSystemHandler
{
	void EnteredCell(GridColliderEventData eData);
	void ExitedCell(GridColliderEventData eData);
}

public interface IListViewItem
{
	bool Disabled { get; set; }
	string Tag { get; set; }
	string Comment { get; set; }
	string GetSummary();
}

public interface IMarkerDataModel
{
	string Id { get; set; }
	string Text { get; set; }
}

/// <summary>
/// The three events use UpdateBonesDelegate, whose handlers receive a SkeletonRenderer rather than
/// the animation raising them.
/// </summary>
public interface ISkeletonAnimation
{
	event UpdateBonesDelegate UpdateLocal;
	event UpdateBonesDelegate UpdateWorld;
	event UpdateBonesDelegate UpdateComplete;
	void LateUpdate();
	Spine.Skeleton Skeleton { get; }
}
