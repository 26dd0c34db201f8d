/*
 * Bundles the selective, plain, duplicated-target and smart data managers with the strategies
 * manager in one object. Only code inside the assembly can construct it, and each manager is
 * exposed through an internal read-only property.
 */
using Valvaria.Merger.ProjectData;

namespace Valvaria.Merger.ProjectProperties {
	public class DataManagersProvider {
		internal SelectiveDataManager SelectiveDataManager { get; }
		internal DataManager DataManager { get; }
		internal DuplicatedTargetDataManager DuplicatedTargetDataManager { get; }
		internal SmartDataManager SmartDataManager { get; }
		internal StrategiesManager StrategiesScheduler { get; }

        /// <summary>
        /// No argument is checked for null; each property holds exactly what was passed.
        /// </summary>
        internal DataManagersProvider(SelectiveDataManager selectiveDataManager, DataManager dataManager, 
				DuplicatedTargetDataManager duplicatedTargetDataManager, SmartDataManager smartDataManager, 
				StrategiesManager strategiesScheduler) {
			SelectiveDataManager = selectiveDataManager;
			DataManager = dataManager;
			DuplicatedTargetDataManager = duplicatedTargetDataManager;
			SmartDataManager = smartDataManager;
			StrategiesScheduler = strategiesScheduler;
		}
	}
}
