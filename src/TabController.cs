/*
 * Turns a list of NGUI checkboxes into tabs. Each checkbox gets a TabChecker that reports its
 * index to onTabSlected when it becomes checked, and TabListener and TabPanelListener subscribe to
 * that delegate to show only the content for the chosen index. When notLocked is false, tabIndex
 * is forced checked at init and again on the first Update after each enable. TabsSetActive
 * switches the tabs' BoxColliders and sets the isActive flag that TabPanelListener checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class TabController : IgnoreTimeScale {

	public List<UICheckbox> tabList;
	public int tabIndex;

	public OnTabSelected onTabSlected;

	private bool isInited;
	private bool isCheckShowed;

	public bool notLocked = true;
	public bool autoUpdate = true;

	private List<BoxCollider> colliders = new List<BoxCollider>();

	public bool isActive = true;
	// Use this for initialization
	void Awake () {

		InitTabs();
		QualityManager.CFDebug ("++++++++++++++++++++++++Start");
	}

	void OnEnable(){
		TabsSetActive(true);
		isCheckShowed = true;
		isActive = true;
	}

	void InitTabs()
	{

		// The guard makes a second call, from Awake or CheckTab, return early, so no checkbox is
		// wired twice.
		if (isInited) {
			return;
		}

		for (int i = 0; i < tabList.Count; i++) {

			// Each TabChecker keeps its own index, so the shared callback knows which tab was
			// checked.
			TabChecker checker = new TabChecker(i, this);
			tabList[i].onStateChange = new UICheckbox.OnStateChange(checker.eventHandler);
		}

		if (!notLocked) {


			tabList[tabIndex].isChecked = true;

		}


		TabsSetActive(true);
		isInited = true;
	}

	public void CheckTab(int index){
		// Only indexes past the end are rejected; the error is logged and nothing is checked.
		if (index >= tabList.Count) {
			QualityManager.CFDebugError("Tab intended to check does not exit");
			return;
		}

		if(!isInited){
			InitTabs();
		}

		tabList[index].isChecked = true;
	}

	public void AppendTab(UICheckbox newTab,bool isChecked)
	{

		if (!tabList.Contains(newTab)) {
			tabList.Add(newTab);
			// The new tab takes the last list slot as its index, continuing the numbering InitTabs
			// gave the others.
			TabChecker checker = new TabChecker(tabList.Count-1, this);
			tabList[tabList.Count-1].onStateChange = new UICheckbox.OnStateChange(checker.eventHandler);

			newTab.isChecked = false;
			
			// Rooting the checkbox at this transform puts it in the same radio group, so checking
			// it unchecks the other tabs.
			newTab.radioButtonRoot = transform;
			
			if(isChecked){
				newTab.isChecked = true;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		// OnEnable sets isCheckShowed, so a locked controller re-selects tabIndex once per enable.
		if (isCheckShowed && !notLocked) {
			tabList[tabIndex].isChecked = true;
			isCheckShowed = false;
		}


	}

	void DisableTabs(int index)
	{
		TabsSetActive(false);
	}
	public void TabsSetActive(bool activeMark){
		isActive = activeMark;
		if(!autoUpdate){
			return;
		}

		// The collider cache is rebuilt when the tab list has grown, for example after AppendTab;
		// with autoUpdate off, only isActive changes.
		if(colliders.Count < tabList.Count){
			colliders.Clear();
			foreach(UICheckbox cb in tabList){
				colliders.Add(cb.GetComponent<BoxCollider>());
			}
		}

		foreach(BoxCollider cd in colliders){
			cd.enabled = activeMark;
		}
	}

	public delegate void OnTabSelected(int index);
	
}

public class TabChecker
{
	int currentIndex;
	public TabController tabController;
	
	public TabChecker(int index,TabController controller)
	{
		currentIndex = index;
		tabController = controller;
	}
	
	public void eventHandler(bool isChecked)
	{
		// Unchecking a tab fires nothing; only the newly checked tab is reported.
		if (isChecked && tabController.onTabSlected != null) {
			tabController.onTabSlected(currentIndex);
		}
	}
}

public class TabListener : MonoBehaviour
{
	public TabController tabController;
	public int listenedTabNumber;


	void TabHandler (int number)
	{
		QualityManager.CFDebug("number is "+number);
		if (number != listenedTabNumber) {
			
			gameObject.SetActive (false);
			
		} else {
			
			gameObject.SetActive (true);
		}
	}

	// Use this for initialization
	void Start () {

		QualityManager.CFDebug("Start"+ listenedTabNumber);
		// The subscription happens in Start, so the object must have been active once before it
		// can react; from then on it hides itself for any other tab index.
		tabController.onTabSlected += TabHandler;
		
	}
	
}

public class TabPanelListener : MonoBehaviour
{
	public TabController tabController;

	public int ListenedTabNumber;

	public UIPanel tabPanel;
	public UIPanel[] panels;

	UIPanel[] loadRanks;

	void TabHandler (int number)
	{
		// While the controller is inactive, this panel hides even when its own tab index is
		// selected.
		if (number == ListenedTabNumber && tabController.isActive) {

			QualityManager.CFDebug("TabPanelListener: "+number);

			FrameDirector.Instance.ActiveFrame.SetPanels(loadRanks);
			QualityManager.CFDebug("haah"+FrameDirector.Instance.ActiveFrame);
			SetPanelActive(true);

		} else {
			
			SetPanelActive(false);
		}
	}

	void CombinePanels()
	{

		// loadRanks holds the panels followed by tabPanel; with two panels it has three slots, and
		// tabPanel sits at index 2.
		loadRanks = new UIPanel[panels.Length + 1];

		panels.CopyTo(loadRanks,0);
		loadRanks[loadRanks.Length - 1] = tabPanel;


	}

	void SetPanelActive(bool isActive){
		foreach(UIPanel panel in loadRanks){
			// tabPanel is never toggled here; it is only handed to the frame along with the
			// others.
			if(panel.gameObject.activeSelf != isActive && panel != tabPanel){
				panel.gameObject.SetActive(isActive);
			}
		}

		PlayAppear();


	}
	void PlayAppear(){

		foreach(UIPanel panel in panels){

			UITweener[] tweeners = panel.gameObject.GetComponents<UITweener>();

			foreach(UITweener tweener in tweeners){
				// Only tweeners in group 0 are replayed, and this happens on both showing and
				// hiding.
				if(tweener.tweenGroup == 0){
					tweener.enabled = true;
					tweener.Reset();
					tweener.Play(true);
				}
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		CombinePanels();
		tabController.onTabSlected += TabHandler;
		
	}
	
}
