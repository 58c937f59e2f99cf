using Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
using System.Collections.Generic;
using System.IO;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Serviço de gerencia das commissionigns
    /// </summary>
    public static class CommissioningServiceExtensions
    {
        /// <summary>
        /// Obtém uma lista de commissionings de acordo com a identificação do componente
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="componentId">Identificação do componente</param>
        /// <param name="referenceId">Identificação da referência que será comissionada</param>
        /// <returns>uma lista de commissionings de acordo com a identificação do componente</returns>
        public static IEnumerable<CommissioningModel> GetList(this ICommissioningService service, int componentId, int? referenceId = null)
            => AsyncHelper.RunSync(() => service.GetListAsync(componentId, referenceId));

        /// <summary>
        /// Obtém os commissoningas com os filtros fornecidos
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="componentId">Filtro pela identificação do componente</param>
        /// <param name="referenceId">Filtro pela identificação da referencea</param>
        /// <returns>commissionings com os filtros fornecidos</returns>
        public static IEnumerable<CommissioningModel> Get(this ICommissioningService service, int componentId, int? referenceId = null)
            => AsyncHelper.RunSync(() => service.GetAsync(componentId, referenceId));

        /// <summary>
        /// Obtém os commissoningas com os filtros fornecidos
        /// </summary>
        /// <typeparam name="T">Tipo política do commissioning</typeparam>
        /// <param name="service">Serviço</param>
        /// <param name="componentId">Filtro pela identificação do componente</param>
        /// <param name="referenceId">Filtro pela identificação da referencea</param>
        /// <returns>commissionings com os filtros fornecidos</returns>
        public static T Get<T>(this ICommissioningService service, int componentId, int? referenceId = null) where T : IComponentCommissioningResultModel, new()
            => AsyncHelper.RunSync(() => service.GetAsync<T>(componentId, referenceId));

        /// <summary>
        /// Obtém o primeiro commissioning com os filtros fornecidos
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="componentId">Filtro pela identificação do componente</param>
        /// <param name="referenceId">Filtro pela identificação da referencea</param>
        /// <returns>commissioning com os filtros fornecidos</returns>
        public static CommissioningModel GetFirst(this ICommissioningService service, int componentId, int? referenceId = null)
            => AsyncHelper.RunSync(() => service.GetFirstAsync(componentId, referenceId));

        /// <summary>
        /// Obtém o commissioning com as imagens já carregadas
        /// </summary>
        /// <returns>commissioning com os filtros fornecidos</returns>
        public static T GetWithPictures<T>(this ICommissioningService service, int componentId, int? referenceId = null) where T : IComponentCommissioningResultModel, new()
            => AsyncHelper.RunSync(() => service.GetWithPicturesAsync<T>(componentId, referenceId));

        /// <summary>
        /// Obtém uma lista de commissionings de acordo com a identificação do componente
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="deviceAssociationId">Identificação do componente</param>
        /// <param name="referenceId">Identificação da referência que será comissionada</param>
        /// <returns>uma lista de commissionings de acordo com a identificação do componente</returns>
        public static IEnumerable<CommissioningModel> GetDeviceAssociation(this ICommissioningService service, int deviceAssociationId, int? referenceId = null)
            => AsyncHelper.RunSync(() => service.GetDeviceAssociationAsync(deviceAssociationId, referenceId));

        /// <summary>
        /// Obtém a hierarquia da arvore das partições e portas com status de comissioning de acordo como preenchimento de condicionais
        /// </summary>
        /// <param name="options"><see cref="Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings.CommissioningReportHierarchyTreeOptions"/></param>
        /// <returns>arvore das partições e com status de comissioning</returns>
        public static IEnumerable<CommissioningReportHierarchyTreeModel> GetReportHierarchyTree(this ICommissioningService service, CommissioningReportHierarchyTreeOptions options)
            => AsyncHelper.RunSync(() => service.GetReportHierarchyTreeAsync(options));

        /// <summary>
        /// Obtém a imagem de comissionamento
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="componentId">Identificação do componente</param>
        /// <param name="pictureNumber">Número da imagem que será obtida (1 a 4)</param>
        /// <param name="referenceId">Identificação da referência que será comissionada (opcional||observação, para dispositivos remotos deve ser informada a identificação da associação do dispositivo)</param>
        /// <returns>commissioning com os filtros fornecidos</returns>
        public static CommissioningPictureModel GetPicture(this ICommissioningService service, int componentId, int pictureNumber, int? referenceId = null)
            => AsyncHelper.RunSync(() => service.GetPictureAsync(componentId, pictureNumber, referenceId));

        /// <summary>
        /// Adiciona um commissioning
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="commissioning">Commissioning que será adicionado</param>
        /// <returns>se o commissioning foi adicionado</returns>
        public static bool Add(this ICommissioningService service, CommissioningModel commissioning)
            => AsyncHelper.RunSync(() => service.AddAsync(commissioning));

        /// <summary>
        /// Adiciona o resultado de um commissioning
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="result">Resultado do commissioning que será adicionado</param>
        /// <returns>se o resultado foi adicionado</returns>
        public static bool Add(this ICommissioningService service, IComponentCommissioningResultModel result)
            => AsyncHelper.RunSync(() => service.AddAsync(result));

        /// <summary>
        /// Adiciona uma imagem de comissionamento
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="componentId">Identificação do componente</param>
        /// <param name="referenceId">Identificação da referência que será comissionada</param>
        /// <param name="pictureNumber">Número da imagem</param>
        /// <param name="picture">Conteúdo da imagem</param>
        /// <returns>se a imagem foi adicionada</returns>
        public static bool AddPicture(this ICommissioningService service, int componentId, int referenceId, int pictureNumber, Stream picture)
            => AsyncHelper.RunSync(() => service.AddPictureAsync(componentId, referenceId, pictureNumber, picture));

        /// <summary>
        /// Adiciona uma imagem de comissionamento
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="componentId">Identificação do componente</param>
        /// <param name="referenceId">Identificação da referência que será comissionada</param>
        /// <param name="pictureNumber">Número da imagem</param>
        /// <param name="picture">Conteúdo da imagem</param>
        /// <returns>se a imagem foi adicionada</returns>
        public static bool AddPicture(this ICommissioningService service, int componentId, int referenceId, int pictureNumber, byte[] picture)
            => AsyncHelper.RunSync(() => service.AddPictureAsync(componentId, referenceId, pictureNumber, picture));

        /// <summary>
        /// Atualiza um commissioning
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="commissioning">Dados do commissioning que serão atualizados</param>
        /// <returns>se o commissioning foi atualizado</returns>
        public static bool Update(this ICommissioningService service, CommissioningModifyModel commissioning)
            => AsyncHelper.RunSync(() => service.UpdateAsync(commissioning));

        /// <summary>
        /// Envia o relatório de comissionamento por e-mail
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="destinationEmail">E-mail de destino</param>
        /// <param name="componentIds">Identificações dos componentes</param>
        /// <param name="reportTemplateId">Identificação do modelo de relatório</param>
        /// <returns>se o relatório foi enviado</returns>
        public static bool SendReport(this ICommissioningService service, string destinationEmail, IEnumerable<int> componentIds, int? reportTemplateId = null)
            => AsyncHelper.RunSync(() => service.SendReportAsync(destinationEmail, componentIds, reportTemplateId));

        /// <summary>
        /// Envia o relatório de comissionamento por e-mail com as assinaturas
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="destinationEmail">E-mail de destino</param>
        /// <param name="componentIds">Identificações dos componentes</param>
        /// <param name="customerName">Nome do cliente</param>
        /// <param name="customerSignature">Assinatura do cliente</param>
        /// <param name="technicianName">Nome do técnico</param>
        /// <param name="technicianSignature">Assinatura do técnico</param>
        /// <param name="reportTemplateId">Identificação do modelo de relatório</param>
        /// <returns>se o relatório foi enviado</returns>
        public static bool SendReport(this ICommissioningService service, string destinationEmail, IEnumerable<int> componentIds, string customerName, byte[] customerSignature, string technicianName, byte[] technicianSignature, int? reportTemplateId = null)
            => AsyncHelper.RunSync(() => service.SendReportAsync(destinationEmail, componentIds, customerName, customerSignature, technicianName, technicianSignature, reportTemplateId));

        /// <summary>
        /// Envia o relatório de comissionamento por e-mail com as assinaturas
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="destinationEmail">E-mail de destino</param>
        /// <param name="componentIds">Identificações dos componentes</param>
        /// <param name="customerName">Nome do cliente</param>
        /// <param name="customerSignature">Assinatura do cliente</param>
        /// <param name="technicianName">Nome do técnico</param>
        /// <param name="technicianSignature">Assinatura do técnico</param>
        /// <param name="reportTemplateId">Identificação do modelo de relatório</param>
        /// <returns>se o relatório foi enviado</returns>
        public static bool SendReport(this ICommissioningService service, string destinationEmail, IEnumerable<int> componentIds, string customerName, Stream customerSignature, string technicianName, Stream technicianSignature, int? reportTemplateId = null)
            => AsyncHelper.RunSync(() => service.SendReportAsync(destinationEmail, componentIds, customerName, customerSignature, technicianName, technicianSignature, reportTemplateId));

        /// <summary>
        /// Define o estado do comissionamento do componente como não realizado
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="componentId">Identificação do componente</param>
        /// <returns>se o estado foi alterado</returns>
        public static bool SetNotDoneState(this ICommissioningService service, int componentId)
            => AsyncHelper.RunSync(() => service.SetNotDoneStateAsync(componentId));

        /// <summary>
        /// Define o estado do comissionamento do componente como solicitado
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="componentId">Identificação do componente</param>
        /// <returns>se o estado foi alterado</returns>
        public static bool SetRequestedState(this ICommissioningService service, int componentId)
            => AsyncHelper.RunSync(() => service.SetRequestedStateAsync(componentId));

        /// <summary>
        /// Carrega as imagens do commissioning
        /// </summary>
        /// <param name="service">Serviço</param>
        /// <param name="commissioning">Commissioning cujas imagens serão carregadas</param>
        public static void LoadPictures(this ICommissioningService service, IComponentCommissioningResultModel commissioning)
            => AsyncHelper.RunSync(() => service.LoadPicturesAsync(commissioning));
    }
}
