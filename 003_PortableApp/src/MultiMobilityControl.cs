#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="PortableApp.MultiDriverWCF", ConfigurationName="MultiMobilityControl")]
public interface MultiMobilityControl {
    
    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetUserInfo", ReplyAction="urn:MultiMobilityControl/GetUserInfoResponse")]
    GetUserInfoResponse GetUserInfo(GetUserInfoRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetDriverInfo", ReplyAction="urn:MultiMobilityControl/GetDriverInfoResponse")]
    GetDriverInfoResponse GetDriverInfo(GetDriverInfoRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetVehicleShortInfo", ReplyAction="urn:MultiMobilityControl/GetVehicleShortInfoResponse")]
    GetVehicleShortInfoResponse GetVehicleShortInfo(GetVehicleShortInfoRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetFuelcards", ReplyAction="urn:MultiMobilityControl/GetFuelcardsResponse")]
    GetFuelcardsResponse GetFuelcards(GetFuelcardsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetFuelcardEvents", ReplyAction="urn:MultiMobilityControl/GetFuelcardEventsResponse")]
    GetFuelcardEventsResponse GetFuelcardEvents(GetFuelcardEventsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetAllowancesAndContributions", ReplyAction="urn:MultiMobilityControl/GetAllowancesAndContributionsResponse")]
    GetAllowancesAndContributionsResponse GetAllowancesAndContributions(GetAllowancesAndContributionsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetContractServicesForVehicle", ReplyAction="urn:MultiMobilityControl/GetContractServicesForVehicleResponse")]
    GetContractServicesForVehicleResponse GetContractServicesForVehicle(GetContractServicesForVehicleRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetExtraCostsForVehicle", ReplyAction="urn:MultiMobilityControl/GetExtraCostsForVehicleResponse")]
    GetExtraCostsForVehicleResponse GetExtraCostsForVehicle(GetExtraCostsForVehicleRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetDownloadableDocuments", ReplyAction="urn:MultiMobilityControl/GetDownloadableDocumentsResponse")]
    GetDownloadableDocumentsResponse GetDownloadableDocuments(GetDownloadableDocumentsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetFAQQuestions", ReplyAction="urn:MultiMobilityControl/GetFAQQuestionsResponse")]
    GetFAQQuestionsResponse GetFAQQuestions(GetFAQQuestionsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetTickets", ReplyAction="urn:MultiMobilityControl/GetTicketsResponse")]
    GetTicketsResponse GetTickets(GetTicketsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetTicketRange", ReplyAction="urn:MultiMobilityControl/GetTicketRangeResponse")]
    GetTicketRangeResponse GetTicketRange(GetTicketRangeRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/SubmitTicket", ReplyAction="urn:MultiMobilityControl/SubmitTicketResponse")]
    SubmitTicketResponse SubmitTicket(SubmitTicketRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/SaveAttachment", ReplyAction="urn:MultiMobilityControl/SaveAttachmentResponse")]
    SaveAttachmentResponse SaveAttachment(SaveAttachmentRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetBroadcastMessages", ReplyAction="urn:MultiMobilityControl/GetBroadcastMessagesResponse")]
    GetBroadcastMessagesResponse GetBroadcastMessages(GetBroadcastMessagesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/SetBroadcastMessageAsRead", ReplyAction="urn:MultiMobilityControl/SetBroadcastMessageAsReadResponse")]
    SetBroadcastMessageAsReadResponse SetBroadcastMessageAsRead(SetBroadcastMessageAsReadRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetWalletCardServices", ReplyAction="urn:MultiMobilityControl/GetWalletCardServicesResponse")]
    GetWalletCardServicesResponse GetWalletCardServices(GetWalletCardServicesRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetHiddenFields", ReplyAction="urn:MultiMobilityControl/GetHiddenFieldsResponse")]
    GetHiddenFieldsResponse GetHiddenFields(GetHiddenFieldsRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/SendResetPassword", ReplyAction="urn:MultiMobilityControl/SendResetPasswordResponse")]
    SendResetPasswordResponse SendResetPassword(SendResetPasswordRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/SendChangePassword", ReplyAction="urn:MultiMobilityControl/SendChangePasswordResponse")]
    SendChangePasswordResponse SendChangePassword(SendChangePasswordRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/GetMileageForVehicle", ReplyAction="urn:MultiMobilityControl/GetMileageForVehicleResponse")]
    GetMileageForVehicleResponse GetMileageForVehicle(GetMileageForVehicleRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/SendSaveMileage", ReplyAction="urn:MultiMobilityControl/SendSaveMileageResponse")]
    SendSaveMileageResponse SendSaveMileage(SendSaveMileageRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="urn:MultiMobilityControl/UploadFilePart", ReplyAction="urn:MultiMobilityControl/UploadFilePartResponse")]
    UploadFilePartResponse UploadFilePart(UploadFilePartRequest request);
}

#pragma warning restore 1591
