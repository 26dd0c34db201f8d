/*
 * Converts saved presets to view models and back, choosing the view-model or model class from the
 * concrete project type. Remote projects are built through a factory resolved from the dependency
 * container, so the container must be ready before any conversion to view models; local ones are
 * created directly. Passwords are encrypted when written to the model and decrypted into a
 * SecureString when read. A project type other than the two handled, including null, throws
 * NotSupportedException in either direction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Autofac;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Features.MergeConfigurator;
using Valvaria.Merger.App.Settings.Model;
using Valvaria.Project.IO;
using Valvaria.Project.VxProjectBase.Helpers;

namespace Valvaria.Merger.App.Settings
{
    public static class PresetViewModelConverter
    {
        /// <summary>
        /// ToList takes a snapshot of the input before mapping, so a lazy sequence is enumerated
        /// only once.
        /// </summary>
        public static List<PresetViewModel> ToViewModel(this IEnumerable<PresetModel> list)
        {
            return new List<PresetViewModel>(list.ToList().Select(ToViewModel));
        }

        /// <summary>
        /// The view model's DatabaseType becomes Type, and Port is not copied, so a remote preset
        /// built here always has a null port.
        /// </summary>
        public static PresetModel ToModel(this PresetViewModel viewModel)
        {
            return new PresetModel()
            {
                Id = viewModel.Id,
                Name = viewModel.Name,
                IsSourceDatabasePreset = viewModel.IsSourceDatabasePreset,
                TargetDatabaseModel = DatabaseToModel(viewModel.TargetDatabaseViewModel)
            };
        }

        private static PresetViewModel ToViewModel(PresetModel model)
        {
            return new PresetViewModel()
            {
                Id = model.Id,
                Name = model.Name,
                IsSourceDatabasePreset = model.IsSourceDatabasePreset,
                TargetDatabaseViewModel = DatabaseToViewModel(model.TargetDatabaseModel)
            };
        }

        private static TargetDatabaseViewModelBase DatabaseToViewModel(IMergerProject model)
        {
            if (model is RemoteDatabaseProject remoteDatabaseProject)
            {
                // The stored database type is the only argument the factory gets; the other fields
                // are copied in afterwards.
                var viewModel = Bootstrapper.DependencyInjectionResolver.Resolve<TargetRemoteDatabaseViewModel.Factory>().Invoke(remoteDatabaseProject.Type);
                viewModel.ServerName = remoteDatabaseProject.ServerName;
                viewModel.Username = remoteDatabaseProject.Username;
                // If PasswordToViewModel returns null, an empty SecureString is used instead.
                viewModel.Password = PasswordToViewModel(remoteDatabaseProject.Password) ?? new SecureString();
                viewModel.DatabaseName = remoteDatabaseProject.DatabaseName;
                viewModel.ProjectName = remoteDatabaseProject.ProjectName;
                return viewModel;
            }
            else if (model is FileDatabaseProject localDatabaseProject)
            {
                // Local projects need nothing from the container; only the type, path and name are
                // copied.
                return new TargetLocalDatabaseViewModel(localDatabaseProject.Type)
                {
                    ProjectPath = localDatabaseProject.Path,
                    ProjectName = localDatabaseProject.ProjectName
                };
            }

            throw new System.NotSupportedException();
        }

        private static IMergerProject DatabaseToModel(TargetDatabaseViewModelBase viewModel)
        {
            if (viewModel is TargetRemoteDatabaseViewModel remoteDatabaseViewModel)
            {
                return new RemoteDatabaseProject()
                {
                    ServerName = remoteDatabaseViewModel.ServerName,
                    Username = remoteDatabaseViewModel.Username,
                    Type = remoteDatabaseViewModel.DatabaseType,
                    Password = PasswordToModel(remoteDatabaseViewModel.Password),
                    DatabaseName = remoteDatabaseViewModel.DatabaseName,
                    ProjectName = remoteDatabaseViewModel.ProjectName
                };
            }
            else if (viewModel is TargetLocalDatabaseViewModel localViewModel)
            {
                return new FileDatabaseProject()
                {
                    Path = localViewModel.ProjectPath,
                    ProjectName = localViewModel.ProjectName,
                    Type = localViewModel.DatabaseType
                };
            }

            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The SecureString is turned back into plain text and encrypted; PasswordToViewModel
        /// reverses these two steps in the opposite order.
        /// </summary>
        private static string PasswordToModel(SecureString p)
        {
            return p.ToInsecureString().Encrypt();
        }

        private static SecureString PasswordToViewModel(string p)
        {
            return p.Decrypt().ToSecureString();
        }
    }
}
