/*
 * Keeps the list of live LLoadTask objects. Load creates and starts a task, and each task reports
 * back through OnLoadFinished or OnLoadFailed to be destroyed and dropped. Update forwards the
 * frame tick so tasks can report progress.
 */
using UnityEngine;
using System.Collections.Generic;

public class LLoadManager{
	private List<LLoadTask> m_Tasks;
	public LLoadManager(){
		m_Tasks = new List<LLoadTask>();
	}

	public void Load(string url, LResObjectType type, System.Delegate onFinish, System.Delegate onFailed, System.Delegate onDownloading){
		LLoadTask task = new LLoadTask(url, LResources.GetInstance().RootScript, this,type,onFinish,onFailed,onDownloading);
		task.Load();
		m_Tasks.Add(task);
	}

	public void OnLoadFinished(LLoadTask task){
		task.Destroy();
		m_Tasks.Remove(task);
	}

	public void OnLoadFailed(LLoadTask task){
		task.Destroy();
		m_Tasks.Remove(task);
	}
	
	public void Update(){
		for(int i = 0 ; i < m_Tasks.Count; i++){
			m_Tasks[i].Update();
		}
	}
}
