/*
 * Imports a file into the model inside one transaction, in four phases that depend on each other's
 * results. It first registers and saves processed family files with their added parameters, then
 * loads them and maps each family name to its Revit id. Next it detects new family symbols and
 * maps each spec uid to the symbol's id. Finally it plots equipment space by space and then floor
 * by floor, writing instance parameters for each batch. The query container is shared by all
 * phases. Each query reads from the file set on it, and the mappings added in earlier phases are
 * registered before later queries are read.
 */
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Services.FamilyInstance;
using Belnedex.Revit.Domain.Services.Location;
using Belnedex.Revit.Domain.Services.Parameter;
using Belnedex.Revit.Domain.Services.Queries;
using Belnedex.Revit.Domain.Services.UnitOfWork;
using Belnedex.Revit.Domain.UseCases;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Belnedex.Revit.Domain.Services.Import;
public class ImportService
{
    private ITransaction _transaction;

    private Func<string, string> _importParameterCommand;
    private readonly QueryContainerBase _queryContainer;
    private readonly Family.FamilyFileFactory _familyFileFactory;
    private readonly ParameterFactory _parameterFactory;
    private readonly ISaveProcessedFamilyUseCase _saveProcessedFamilyFile;
    private readonly ILoadProcessedFamilyUseCase _loadProcessedFamily;
    private readonly IAddFamilyParameterFinder _addFamilyParameterFinder;
    private readonly Family.IFamilyFinder _familyFinder;
    private readonly FamilySymbol.IFamilySymbolFinder _familySymbolFinder;
    private readonly IDetectNewFamilySymbolUseCase _detectNewFamilySymbolUseCase;
    private readonly ISpaceFinder _spaceFinder;
    private readonly IFloorFinder _floorFinder;
    private readonly IHostOffsetCalculator _hostOffsetCalculator;
    private readonly IPlotEquipmentUseCase _plotEquipment;
    private readonly IWriteInstanceParametersUseCase _writeInstanceParametersUseCase;


    public ImportService(
        ITransaction transaction,
        Func<string, string> importParameterCommand,
        QueryContainerBase queryContainer,
        Family.FamilyFileFactory familyFileFactory,
        ParameterFactory parameterFactory,
        ISaveProcessedFamilyUseCase saveProcessedFamilyFile,
        ILoadProcessedFamilyUseCase loadProcessedFamily,
        IAddFamilyParameterFinder addFamilyParameterFinder,
        Family.IFamilyFinder familyFinder,
        FamilySymbol.IFamilySymbolFinder familySymbolFinder,
        IDetectNewFamilySymbolUseCase detectNewFamilySymbolUseCase,
        ISpaceFinder spaceFinder,
        IFloorFinder floorFinder,
        IHostOffsetCalculator hostOffsetCalculator,
        IPlotEquipmentUseCase plotEquipment,
        IWriteInstanceParametersUseCase writeInstanceParametersUseCase
        )
    {
        _transaction = transaction;
        _importParameterCommand = importParameterCommand;
        _queryContainer = queryContainer;
        _familyFileFactory = familyFileFactory;
        _parameterFactory = parameterFactory;
        _saveProcessedFamilyFile = saveProcessedFamilyFile;
        _loadProcessedFamily = loadProcessedFamily;
        _addFamilyParameterFinder = addFamilyParameterFinder;
        _familyFinder = familyFinder;
        _familySymbolFinder = familySymbolFinder;
        _detectNewFamilySymbolUseCase = detectNewFamilySymbolUseCase;
        _spaceFinder = spaceFinder;
        _floorFinder = floorFinder;
        _hostOffsetCalculator = hostOffsetCalculator;
        _plotEquipment = plotEquipment;
        _writeInstanceParametersUseCase = writeInstanceParametersUseCase;
    }

    public void Import(string filePath)
    {
        // Path checks run before Begin, so this FileNotFoundException reaches the caller unwrapped
        // and no transaction is touched.
        if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
        {
            throw new FileNotFoundException("指定されたファイルが存在しません。", filePath);
        }

        // Everything from here on shares one transaction, so a failure in any phase rolls back all
        // of them, and finally disposes the transaction on every path.
        _transaction.Begin("");
        try
        {
            _importParameterCommand.Invoke(filePath);
            // The container must point at the file before any of its query properties is read
            // below.
            _queryContainer.SetFilePath(new FileInfo(filePath));

            var familyFileDtos = _queryContainer.FamilyFileQuery.GetAllFamilyFiles();
            var registeredFamilyFiles = new List<FamilyFileInfo>();
            foreach (var dto in familyFileDtos)
            {
                // A DTO whose file is not found gives null and is skipped, so it gets neither
                // parameters nor a save.
                var familyFileInfo = _familyFileFactory.Create(dto);
                if (familyFileInfo is not null)
                {
                    // 各ファミリに対するパラメータ追加指定を取得
                    var parameters = _addFamilyParameterFinder.FindByCategoryCode(dto.CategoryCode)
                        .Select(dto => _parameterFactory.Create(dto))
                        .Where(p => p is not null);

                    // parameters is a lazy sequence, so ParameterFactory.Create runs only when
                    // Execute enumerates it, and a failed definition lookup throws from inside the
                    // save.
                    var savedFamilyFile = _saveProcessedFamilyFile.Execute(familyFileInfo, parameters);
                    registeredFamilyFiles.Add(savedFamilyFile);
                }
            }

            // Loading starts only after every file has been saved, and every family mapping is
            // added before DetectSymbolQuery is read.
            foreach (var familyFile in registeredFamilyFiles)
            {
                var revitFamily = _loadProcessedFamily.Execute(familyFile);
                // A missing RevitId throws here, and the catch turns that into a rollback.
                _queryContainer.AddMapping(revitFamily.Name, revitFamily.RevitId!.Value);
            }

            var detectSymbolDtos = _queryContainer.DetectSymbolQuery.GetAllDetectSymbols();
            foreach (var dto in detectSymbolDtos)
            {
                var revitFamily = _familyFinder.FindById(dto.FamilyId);
                // ToList forces every Create call now, so a failed parameter definition throws
                // before symbol detection starts.
                var creatingParameters = dto.Parameters
                    .Select(dto => _parameterFactory.Create(dto))
                    .Where(p => p is not null)
                    .ToList();

                var detectedSymbol = _detectNewFamilySymbolUseCase.Execute(
                    revitFamily,
                    dto.SymbolSelector,
                    creatingParameters
                    );
                // Spec uids are mapped before PlotInstancesQuery is handed to the plot factory
                // below.
                _queryContainer.AddMapping(dto.SpecUid, detectedSymbol.RevitId!.Value);
            }

            // One factory serves every space and floor.
            var factory = new SymbolPlotGroupFactory(
                    _familySymbolFinder,
                    _queryContainer.PlotInstancesQuery,
                    _hostOffsetCalculator,
                    _parameterFactory);
            var createdInstances = new List<FamilyInstanceEntity>();
            // Spaces are plotted before floors, and each batch's instance parameters are written
            // right after that batch is plotted.
            foreach (var space in _spaceFinder.FindAll())
            {
                var groups = factory.CreateBySpace(space);
                var equipments = _plotEquipment.Execute(groups);

                _writeInstanceParametersUseCase.Execute(equipments);
                createdInstances.AddRange(equipments);
            }
            foreach (var floor in _floorFinder.FindAll())
            {
                var groups = factory.CreateByFloor(floor);
                var equipments = _plotEquipment.Execute(groups);

                _writeInstanceParametersUseCase.Execute(equipments);
                createdInstances.AddRange(equipments);
            }

            // Commit sits inside the try, so if the commit itself throws, the catch still rolls
            // back.
            _transaction.Commit();
            return;
        }
        catch (Exception ex)
        {
            _transaction.Rollback();
            // Any exception, including one from Commit, is wrapped with the original kept as the
            // inner exception.
            throw new InvalidOperationException("Failed to import Revit file.", ex);
        }
        finally
        {
            _transaction.Dispose();
        }
    }
}
