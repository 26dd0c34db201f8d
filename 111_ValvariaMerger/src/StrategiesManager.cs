/*
 * Runs the configured merge strategies that remove duplicates from a temporary project and reports
 * their progress. RemoveProjectDuplicatesAsync requires a temporary project and a non-temporary
 * template, opens a ProjectWrapper that reads the temporary data using the template's schema
 * models, and runs each strategy in turn. StrategiesProgress spreads 20 progress points, starting
 * from 40, over the strategies in proportion to their declared contributions.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Model;
using IValvariaProject = Valvaria.Project.IValvariaProject;

namespace Valvaria.Merger
{
    internal class StrategiesManager
    {
        private readonly MergerConfiguration _configuration;
        private readonly TemporaryDatabaseModel _temporaryDbModel;

        public StrategiesManager(TemporaryDatabaseModel temporaryDbModel, MergerConfiguration configuration)
        {
            _temporaryDbModel = temporaryDbModel;
            _configuration = configuration;
        }

        public async Task RemoveProjectDuplicatesAsync(IValvariaProject project, IValvariaProject templateProject, CancellationToken token)
        {
            await RemoveProjectDuplicatesAsync(project, templateProject, null, token);
        }

        public async Task RemoveProjectDuplicatesAsync(IValvariaProject project, IValvariaProject templateProject, MergerProgress? progress, CancellationToken token)
        {
            // Duplicates are removed only inside the temporary database, never in a real project.
            if (!project.IsTemporary)
            {
                throw new ArgumentException("Duplicates could not be removed from the not temporary databases", nameof(project));
            }

            // The template supplies the schema models for the wrapper, so it must be a real
            // project.
            if (templateProject.IsTemporary)
            {
                throw new ArgumentException("Template project could not be temporary - it has to consist of the correct db schemas", nameof(templateProject));
            }

            // Custom strategies run first; DefaultMergeStrategy is added at the end unless
            // SkipDefaultMergeStrategy is set.
            var strategies = _configuration.Options.SkipDefaultMergeStrategy ? _configuration.Options.CustomMergeStrategies : _configuration.Options.CustomMergeStrategies.Append(new DefaultMergeStrategy());

            // Gives null when there is no progress object or no strategies, so the progress calls
            // below use ?.
            var strategiesProgress = StrategiesProgress.Create(progress, strategies.Select(s => s.StrategiesProgressContibution));

            using ProjectWrapper projectWrapper = await ProjectWrapper.CreateAsync(project, token, templateProject);

            foreach (var customStrategy in strategies)
            {
                strategiesProgress?.UpdateDescription(customStrategy);

                await customStrategy.RemoveDuplicatesAsync(projectWrapper, _temporaryDbModel, _configuration, token);

                strategiesProgress?.UpdateValue(customStrategy);
            }
        }
    }

    /// <summary>
    /// Maps strategy progress onto the 40–60 range that sits between the duplicate-removal and
    /// project-creation stages.
    /// </summary>
    internal class StrategiesProgress
    {
        private const int _strategiesMaxProgressGain = 20;
        private readonly double _progressNormalizationFactor;
        private readonly MergerProgress _progress;
        private double _currentProgress = 40;
        private string _operationDescription = ValvaRiaMergerTranslations.RemovingDuplicatesText;

        private StrategiesProgress(MergerProgress progress, IEnumerable<double> progressSum)
        {
            _progress = progress;
            // Example: contributions 1 and 3 give a factor of 20 / 4 = 5, so progress goes 40, 45,
            // then 60.
            _progressNormalizationFactor = (double)_strategiesMaxProgressGain / progressSum.Sum();
        }

        public static StrategiesProgress Create(MergerProgress progress, IEnumerable<double> progressSum)
        {
            // A null progressSum is not rejected here, but the constructor then calls Sum on it.
            return progress == null || (progressSum != null && !progressSum.Any()) ? null : new StrategiesProgress(progress, progressSum);
        }

        public void UpdateDescription(IMergeStrategy strategy)
        {
            if (strategy != null)
            {
                _operationDescription = string.Format(ValvaRiaMergerTranslations.RemovingDuplicatesStrategyText, strategy.GetType().Name);
                // Progress is cast to int, so fractional gains are truncated in what is reported.
                _progress.Info(_operationDescription, (int)_currentProgress);
            }
        }

        public void UpdateValue(IMergeStrategy strategy)
        {
            if (strategy != null)
            {
                // Adds this strategy's share of the 20 points to the running total.
                _currentProgress += strategy.StrategiesProgressContibution * _progressNormalizationFactor;
                _progress.Info(_operationDescription, (int)_currentProgress);
            }
        }
    }
}
