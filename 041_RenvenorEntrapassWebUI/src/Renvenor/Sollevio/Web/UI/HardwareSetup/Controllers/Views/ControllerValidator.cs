/*
 * Validates a controller setup view model with FluentValidation by registering seven custom checks
 * against the whole model, each adding failures to a shared context instead of stopping at the
 * first error. Controller-level checks cover the primary name, the controller serial number and
 * the pairing of SSID and passphrase; the others walk the rows of the ioSmart reader, OSDP reader,
 * OSDP ioSmart reader and wireless lock grids. The row checks first upper-case serial numbers in
 * place, so validation changes the model it inspects, then flag bad formats, duplicates and unset
 * addresses or doors. Each row failure carries the offending row in CustomState so it can be
 * matched back to its grid line.
 */
using FluentValidation;
using System;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web;
using System.Text.RegularExpressions;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views
{
    /// <summary>
    /// Keeps no fields of its own; every rule is registered in the constructor, and each custom
    /// method reads only the view model and context handed to it.
    /// </summary>
    public class ControllerValidator : AbstractValidator<ControllerViewModel>
    {
        public ControllerValidator()
        {
            // Each rule targets the whole model so one method can compare several fields and rows;
            // they run in registration order, so failures appear as name, controller serial,
            // wireless locks, ioSmart readers, OSDP readers, OSDP ioSmart readers, then Wi-Fi.
            RuleFor(x => x).Custom(PrimaryNameMandatoryValidation);
            RuleFor(x => x).Custom(ControllerSNregexValidation);
            RuleFor(x => x).Custom(WirelessLockValidation);
            // This and the next two rules upper-case serial numbers on the model itself, so after
            // validation the caller sees the upper-cased values.
            RuleFor(x => x).Custom(ReaderValidation);
            RuleFor(x => x).Custom(OSDPReaderValidation);
            RuleFor(x => x).Custom(OSDPioSmartReaderValidation);
            RuleFor(x => x).Custom(WiFiConfigurationValidation);
        }
        private void ControllerSNregexValidation(ControllerViewModel viewModel,
            FluentValidation.Validators.CustomContext context)
        {
            // The pattern accepts any run of hex digits in either case, including an empty string,
            // so "0a1B" passes and "12G4" fails; the controller serial is neither upper-cased nor
            // length-checked here.
            var regexItem = new Regex("^[a-fA-F0-9]*$");

            if(!regexItem.IsMatch(viewModel.ControllerModel.SerialNumber))
            {
                // The failure key matches the model property name and reuses the mandatory-field
                // message.
                context.AddFailure(new FluentValidation.Results.ValidationFailure("SerialNumber", SR.MandatoryField));
            }

        }


        private void PrimaryNameMandatoryValidation(ControllerViewModel viewModel,
            FluentValidation.Validators.CustomContext context)
        {
            // IsNullOrWhiteSpace alone already covers null and empty, so a name of "   " fails
            // just like a missing one.
            if (String.IsNullOrEmpty(viewModel.ControllerModel.PrimaryName)
                || String.IsNullOrWhiteSpace(viewModel.ControllerModel.PrimaryName))
            {
                // The key is the property name, so the message attaches to the primary name field.
                context.AddFailure(new FluentValidation.Results.ValidationFailure("PrimaryName", SR.MandatoryField));
            }
        }

        /// <summary>
        /// Checks every ioSmart reader row in a fixed order: duplicate serials, serial format,
        /// serial value and length, duplicate doors, then unset doors. One row can collect several
        /// failures, for example an empty serial together with no door.
        /// </summary>
        private void ReaderValidation(ControllerViewModel viewModel,
            FluentValidation.Validators.CustomContext context)
        {
            // The projection is lazy, so every later Any, GroupBy and ForEach re-reads the rows;
            // upper-casing must run first so that "ab12cd34" and "AB12CD34" fall under one key and
            // are reported as duplicates.
            var ioSmartReaders = viewModel.IoSmartReadersViewModel.Value.IoSmartReaderRowViewModelList.Select(r => r.ModuleItemModel);
            // Convert all serials to upper case
            ioSmartReaders.ForEach(m => m.ModuleSerialNumber = m.ModuleSerialNumber?.ToUpper());

            // Duplicate serial number validation
            var duplicatesSerialNumberModuleItems = ioSmartReaders
                .GroupBy(d => d.ModuleSerialNumber).Where(d => d.Count() > 1).SelectMany(m => m);
            // GroupBy also groups null or empty serials under their own key, so two blank rows are
            // reported as duplicates as well as invalid. Every member of a group with more than
            // one row gets its own failure, so three rows sharing "0000ABCD" produce three.
            if (duplicatesSerialNumberModuleItems != null)
            {
                duplicatesSerialNumberModuleItems.ForEach((duplicateSerialNumberModuleItem) =>
                {
                    // The row is found by matching its module item by reference, and the whole row
                    // goes into CustomState; all these failures share the
                    // IoSmartReaderSerialNumber key, so the row is what tells them apart.
                    var duplicateSerialModuleItem = viewModel.IoSmartReadersViewModel.Value.IoSmartReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleItemModel == duplicateSerialNumberModuleItem);
                    // The resource template receives the localized field name, giving a
                    // duplicate-field message for the serial number.
                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"IoSmartReaderSerialNumber", String.Format(SR.DuplicateField, SR.SerialNumber))
                    {
                        CustomState = duplicateSerialModuleItem
                    });
                });
            }

            //Serial number regex expression
            #region Regex validation
            var regexItem = new Regex("^[a-fA-F0-9]*$");

            // Check if the serial number has invalid characters
            var invalidSerialNumberModuleItemViewModels = ioSmartReaders
               .Where(m => String.IsNullOrEmpty(m.ModuleSerialNumber) || !regexItem.IsMatch(m.ModuleSerialNumber));
            // The emptiness test comes first and short-circuits, so IsMatch never sees null, and
            // it also rejects empty serials that the pattern's * would accept.
            if (invalidSerialNumberModuleItemViewModels.Any())
            {
                invalidSerialNumberModuleItemViewModels.ForEach((invalidSerialNumberModuleItem) =>
                {
                    var invalidSerialModuleItem = viewModel.IoSmartReadersViewModel.Value.IoSmartReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleItemModel == invalidSerialNumberModuleItem);
                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"IoSmartReaderSerialNumber", String.Format(SR.InvalidField, SR.SerialNumber))
                    {
                        CustomState = invalidSerialModuleItem
                    });
                });
            }
            else
            {
                //if didn't filed regex, maybe this valid characters, but have 0 sequence value
                var invalidSnModuleItemViewModels = ioSmartReaders.Where(m =>
                    String.IsNullOrEmpty(m.ModuleSerialNumber) || uint.Parse(m.ModuleSerialNumber, System.Globalization.NumberStyles.HexNumber) == 0 || m.ModuleSerialNumber.Length < 8);

                // This branch runs only when every row passed the hex check, so the HexNumber
                // parse sees hex digits alone. A row then fails if its value is zero or it has
                // fewer than eight characters: "00000000" parses to 0 and fails, "1A2B" is valid
                // hex but too short, "0001A2B3" passes. Since the branches exclude each other, no
                // row is checked for zero or length while any row in the grid has a bad character.
                if (invalidSnModuleItemViewModels.Any())
                {
                    invalidSnModuleItemViewModels.ForEach((invalidSerialNumberModuleItem) =>
                    {
                        var invalidSerialModuleItem = viewModel.IoSmartReadersViewModel.Value.IoSmartReaderRowViewModelList
                           .FirstOrDefault(r => r.ModuleItemModel == invalidSerialNumberModuleItem);
                        context.AddFailure(new FluentValidation.Results.ValidationFailure($"IoSmartReaderSerialNumber", String.Format(SR.InvalidField, SR.SerialNumber))
                        {
                            CustomState = invalidSerialModuleItem
                        });

                    });
                }
            }
            #endregion

            // Duplicate selected door validation
            var duplicatesSelectedDoorModuleItems = ioSmartReaders
                .GroupBy(d => d.ModuleAssociatedDoorId).Where(d => d.Count() > 1).SelectMany(m => m);
            // Grouping uses the nullable door id, so rows with no door share the null key: two
            // such rows are flagged as duplicate doors here and again below as unmapped.
            if (duplicatesSelectedDoorModuleItems != null)
            {
                duplicatesSelectedDoorModuleItems.ForEach((duplicateSelectedDoorModuleItem) =>
                {
                    var duplicateDoorModuleItem = viewModel.IoSmartReadersViewModel.Value.IoSmartReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleItemModel == duplicateSelectedDoorModuleItem);
                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"SelectedDoorIndex", String.Format(SR.DuplicateField, SR.Door))
                    {
                        CustomState = duplicateDoorModuleItem
                    });
                });
            }

            // Check if the selected door is Invalid (door not mapped).
            var invalidDoorModuleItemViewModels = ioSmartReaders.Where(m => !m.ModuleAssociatedDoorId.HasValue);
            // Unmapped rows use the same SelectedDoorIndex key as duplicate doors but with the
            // invalid-field message.
            if (invalidDoorModuleItemViewModels.Any())
            {
                invalidDoorModuleItemViewModels.ForEach((invalidDoor) =>
                {
                    var invalidDoorModuleItem = viewModel.IoSmartReadersViewModel.Value.IoSmartReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleItemModel == invalidDoor);
                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"SelectedDoorIndex", String.Format(SR.InvalidField, SR.Door))
                    {
                        CustomState = invalidDoorModuleItem
                    });
                });
            }
        }
        

        /// <summary>
        /// OSDP Wiegand reader validation
        /// Serial Number field validation
        /// Address validation
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="context"></param>
        private void OSDPReaderValidation(ControllerViewModel viewModel,
            FluentValidation.Validators.CustomContext context)
        {
            // Follows the same row pipeline as the ioSmart readers, but OSDP serials are decimal
            // and the reader address is also checked for duplicates and unset values. Upper-casing
            // mutates the projected items in place.
            var osdpReaders = viewModel.OSDPReadersViewModel.Value.OSDPReaderRowViewModelList.Select(r => r.ModuleOSDPItemModel);
            // Convert all serials to upper case
            osdpReaders.ForEach(m => m.ReaderSerialNumber = m.ReaderSerialNumber?.ToUpper());
            //Serial number regex expression
            #region Regex validation
            // Check if the serial number is digits only
            var invalidSerialNumberModuleOSDPItemViewModels = osdpReaders
               .Where(m => String.IsNullOrEmpty(m.ReaderSerialNumber) || !m.ReaderSerialNumber.All(char.IsDigit));
            // A serial fails here if it is null, empty or holds any non-digit character; the null
            // test short-circuits so All is never called on null.
            if (invalidSerialNumberModuleOSDPItemViewModels.Any())
            {
                //Show invalid serial number field
                invalidSerialNumberModuleOSDPItemViewModels.ForEach((invalidSerialNumberModuleOSDPItem) =>
                {
                    var invalidSerialModuleItem = viewModel.OSDPReadersViewModel.Value.OSDPReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleOSDPItemModel == invalidSerialNumberModuleOSDPItem);
                    context.AddFailure(
                        new FluentValidation.Results.ValidationFailure($"OSDPReaderSerialNumber", String.Format(SR.InvalidField, SR.SerialNumber))
                        {
                            CustomState = invalidSerialModuleItem
                        });
                });
            }
            else
            {
                //if didn't failed regex, maybe this valid digits, but have 0 sequence value
                var invalidSerialNumberModuleOSDPItems = osdpReaders.Where(m =>
                    String.IsNullOrEmpty(m.ReaderSerialNumber) || (UInt64.Parse(m.ReaderSerialNumber) < 0 || UInt64.Parse(m.ReaderSerialNumber) > UInt32.MaxValue) || m.ReaderSerialNumber.Length < 10);

                // Reached only when every row is digits only. A serial must then be at least ten
                // characters long with a value no greater than UInt32.MaxValue, 4294967295:
                // "0000012345" passes, "4294967296" is too large and "123456789" is too short.
                // Leading zeros count toward the length.
                if (invalidSerialNumberModuleOSDPItems.Any())
                {
                    //Show invalid serial number field
                    invalidSerialNumberModuleOSDPItems.ForEach((invalidSerialNumberModuleOSDPItem) =>
                    {
                        var invalidSerialModuleItem = viewModel.OSDPReadersViewModel.Value.OSDPReaderRowViewModelList
                           .FirstOrDefault(r => r.ModuleOSDPItemModel == invalidSerialNumberModuleOSDPItem);
                        context.AddFailure(
                            new FluentValidation.Results.ValidationFailure($"OSDPReaderSerialNumber", String.Format(SR.InvalidField, SR.SerialNumber))
                            {
                                CustomState = invalidSerialModuleItem
                            });
                    });
                }
            }
            #endregion

            // Duplicate address validation
            var duplicatesAddrModuleOSDPItems = osdpReaders
                .GroupBy(d => d.OSDPReaderAddress).Where(d => d.Count() > 1).SelectMany(m => m);
            // Unset addresses share the null key when grouped, so two rows without an address are
            // reported both as duplicate and as invalid addresses under SelectedAddressIndex.
            if (duplicatesAddrModuleOSDPItems != null)
            {
                duplicatesAddrModuleOSDPItems.ForEach((duplicateAddrModuleItem) =>
                {
                    var duplicateAddrItem = viewModel.OSDPReadersViewModel.Value.OSDPReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleOSDPItemModel == duplicateAddrModuleItem);
                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"SelectedAddressIndex", String.Format(SR.DuplicateField, SR.Address))
                    {
                        CustomState = duplicateAddrItem
                    });
                });
            }

            // Check if the address is Invalid (address not set).
            var invalidAddrModuleOSDPItems = osdpReaders.Where(m => !m.OSDPReaderAddress.HasValue);
            // A row whose address has no value gets the invalid-address message, independent of
            // the serial and door results.
            if (invalidAddrModuleOSDPItems.Any())
            {
                invalidAddrModuleOSDPItems.ForEach((invalidAddress) =>
                {
                    var invalidAddrItem = viewModel.OSDPReadersViewModel.Value.OSDPReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleOSDPItemModel == invalidAddress);
                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"SelectedAddressIndex", String.Format(SR.InvalidField, SR.Address))
                    {
                        CustomState = invalidAddrItem
                    });
                });
            }

            // Duplicate selected door validation
            var duplicatesSelectedDoorModuleOSDPItems = osdpReaders
                .GroupBy(d => d.ReaderAssociatedDoorId).Where(d => d.Count() > 1).SelectMany(m => m);
            // Door checks match those for ioSmart readers, keyed here on the reader's associated
            // door id.
            if (duplicatesSelectedDoorModuleOSDPItems != null)
            {
                duplicatesSelectedDoorModuleOSDPItems.ForEach((duplicateSelectedDoorModuleOSDPItem) =>
                {
                    var duplicateDoorModuleItem = viewModel.OSDPReadersViewModel.Value.OSDPReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleOSDPItemModel == duplicateSelectedDoorModuleOSDPItem);
                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"SelectedDoorIndex", String.Format(SR.DuplicateField, SR.Door))
                    {
                        CustomState = duplicateDoorModuleItem
                    });
                });
            }

            // Check if the selected door is Invalid (door not mapped).
            var invalidDoorModuleOSDPItemViewModels = osdpReaders.Where(m => !m.ReaderAssociatedDoorId.HasValue);
            if (invalidDoorModuleOSDPItemViewModels.Any())
            {
                invalidDoorModuleOSDPItemViewModels.ForEach((invalidDoor) =>
                {
                    var invalidDoorModuleItem = viewModel.OSDPReadersViewModel.Value.OSDPReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleOSDPItemModel == invalidDoor);
                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"SelectedDoorIndex", String.Format(SR.InvalidField, SR.Door))
                    {
                        CustomState = invalidDoorModuleItem
                    });
                });
            }
        }


        /// <summary>
        /// OSDP ioSmart reader validation
        /// Serial Number field validation
        /// Address validation
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="context"></param>
        private void OSDPioSmartReaderValidation(ControllerViewModel viewModel,
            FluentValidation.Validators.CustomContext context)
        {
            // Two views of the same grid are taken: module items for the address and door checks,
            // and the row view models themselves for the serial check, since the serial read here
            // lives on the row.
            var osdpioSmartReaders = viewModel.OSDPioSmartReadersViewModel.Value.OSDPioSmartReaderRowViewModelList.Select(r => r.ModuleOSDPIoSmartItemModel);
            var osdpIoSmartReaderViewModelList = viewModel.OSDPioSmartReadersViewModel.Value.OSDPioSmartReaderRowViewModelList;
            // Convert all serials to upper case
            osdpIoSmartReaderViewModelList.ForEach(m => m.OSDPioSmartReaderSerialNumber = m.OSDPioSmartReaderSerialNumber?.ToUpper());

            //Serial number regex expression
            #region Regex validation
            // Check if the serial number has invalid characters
            var regexItem = new Regex("^[a-fA-F0-9]*$");

            // Emptiness, length and characters are tested in one pass: a serial fails if blank,
            // shorter than eight characters or holding a non-hex character, so "1a2b3c4d" passes
            // after upper-casing and "1A2B3C" fails on length. Unlike the ioSmart grid there is no
            // zero-value check, so "00000000" is accepted.
            var invalidSerialNumberModuleOSDPioSmartItemViewModels = osdpIoSmartReaderViewModelList
               .Where(m => String.IsNullOrEmpty(m.OSDPioSmartReaderSerialNumber) || 
               m.OSDPioSmartReaderSerialNumber.Length < 8 ||
               !regexItem.IsMatch(m.OSDPioSmartReaderSerialNumber));

            if (invalidSerialNumberModuleOSDPioSmartItemViewModels.Any())
            {
                //Show invalid serial number field
                invalidSerialNumberModuleOSDPioSmartItemViewModels.ForEach((invalidSerialNumberModuleOSDPioSmartItem) =>
                {
                    // The row is already in hand, so it goes into CustomState directly without a
                    // lookup.
                    context.AddFailure(
                        new FluentValidation.Results.ValidationFailure($"OSDPioSmartReaderSerialNumber", String.Format(SR.InvalidField, SR.SerialNumber))
                        {
                            CustomState = invalidSerialNumberModuleOSDPioSmartItem
                        });
                });
            }
            #endregion

            // Duplicate address validation
            var duplicatesAddrModuleOSDPioSmartItems = osdpioSmartReaders
                .GroupBy(d => d.IoSmartOSDPReaderAddress).Where(d => d.Count() > 1).SelectMany(m => m);
            // From here the address and door checks mirror the OSDP reader method, mapping each
            // item back to its row by reference.
            if (duplicatesAddrModuleOSDPioSmartItems != null)
            {
                duplicatesAddrModuleOSDPioSmartItems.ForEach((duplicateAddrModuleItem) =>
                {
                    var duplicateAddrItem = viewModel.OSDPioSmartReadersViewModel.Value.OSDPioSmartReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleOSDPIoSmartItemModel == duplicateAddrModuleItem);

                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"SelectedAddressIndex", 
                        String.Format(SR.DuplicateField, SR.Address))
                    {
                        CustomState = duplicateAddrItem
                    });
                });
            }

            // Check if the address is Invalid (address not set).
            var invalidAddrModuleOSDPItems = osdpioSmartReaders.Where(m => !m.IoSmartOSDPReaderAddress.HasValue);

            if (invalidAddrModuleOSDPItems.Any())
            {
                invalidAddrModuleOSDPItems.ForEach((invalidAddress) =>
                {
                    var invalidAddrItem = viewModel.OSDPioSmartReadersViewModel.Value.OSDPioSmartReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleOSDPIoSmartItemModel == invalidAddress);

                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"SelectedAddressIndex", 
                        String.Format(SR.InvalidField, SR.Address))
                    {
                        CustomState = invalidAddrItem
                    });
                });
            }

            // Duplicate selected door validation
            var duplicatesSelectedDoorModuleOSDPItems = osdpioSmartReaders
                .GroupBy(d => d.ReaderAssociatedDoorId).Where(d => d.Count() > 1).SelectMany(m => m);

            if (duplicatesSelectedDoorModuleOSDPItems != null)
            {
                duplicatesSelectedDoorModuleOSDPItems.ForEach((duplicateSelectedDoorModuleOSDPioSmartItem) =>
                {
                    var duplicateDoorModuleItem = viewModel.OSDPioSmartReadersViewModel.Value.OSDPioSmartReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleOSDPIoSmartItemModel == duplicateSelectedDoorModuleOSDPioSmartItem);

                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"SelectedDoorIndex", String.Format(SR.DuplicateField, SR.Door))
                    {
                        CustomState = duplicateDoorModuleItem
                    });
                });
            }

            // Check if the selected door is Invalid (door not mapped).
            var invalidDoorModuleOSDPioSmartItemViewModels = osdpioSmartReaders.Where(m => !m.ReaderAssociatedDoorId.HasValue);

            if (invalidDoorModuleOSDPioSmartItemViewModels.Any())
            {
                invalidDoorModuleOSDPioSmartItemViewModels.ForEach((invalidDoor) =>
                {
                    var invalidDoorModuleItem = viewModel.OSDPioSmartReadersViewModel.Value.OSDPioSmartReaderRowViewModelList
                       .FirstOrDefault(r => r.ModuleOSDPIoSmartItemModel == invalidDoor);

                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"SelectedDoorIndex", String.Format(SR.InvalidField, SR.Door))
                    {
                        CustomState = invalidDoorModuleItem
                    });
                });
            }
        }

        /// <summary>
        /// Checks the wireless lock id text of each row: duplicates among non-empty ids first, then
        /// ids that are empty or made only of zeros. No upper-casing happens here, so "ab" and "AB"
        /// count as different ids.
        /// </summary>
        private void WirelessLockValidation(ControllerViewModel viewModel,
            FluentValidation.Validators.CustomContext context)
        {
            // The zero query declared below is lazy and runs only at its Any call, after the
            // duplicate pass.
            var licenseDoorItems = viewModel.WirelessLockViewModel.Value.WirelessLockRowViewModelList.Select(r => r.LicenseDoorItemModel);

            // Invalid if LicenseDoorFormatValue is empty or all zeros
            var lockIdsWithValueZero = licenseDoorItems
               .Where(m => String.IsNullOrEmpty(m.LicenseDoorFormatValue) || m.LicenseDoorFormatValue.All(c => c == '0'));

            // Duplicate WirelessLockId validation
            var duplicatesLockIdItems = licenseDoorItems
                .Where(w => !String.IsNullOrEmpty(w.LicenseDoorFormatValue)) //get non-empty values
                .GroupBy(d => d.LicenseDoorFormatValue)
                .Where(d => d.Count() > 1).SelectMany(m => m);

            // Empty ids are filtered out before grouping, so blank rows never count as duplicates,
            // yet "000" on two rows is reported both as a duplicate and as invalid.
            if (duplicatesLockIdItems != null)
            {
                duplicatesLockIdItems.ForEach((duplicateWirelessLockId) =>
                {
                    var duplicateWirelessLockIdItem = viewModel.WirelessLockViewModel.Value.WirelessLockRowViewModelList
                       .FirstOrDefault(r => r.LicenseDoorItemModel == duplicateWirelessLockId);
                    // Here CustomState holds the row's license door item rather than the row
                    // itself, unlike the reader grids.
                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"LicenseDoorFormatValue", String.Format(SR.DuplicateField, SR.ID))
                    {
                        CustomState = duplicateWirelessLockIdItem.LicenseDoorItemModel
                    });
                });
            }

            // Check if the WirelessLockId field is Invalid (empty or all zeros).
            if (lockIdsWithValueZero.Any())
            {
                // An id such as "0000" fails because every character is '0', while "0010" passes
                // this check since one character differs.
                lockIdsWithValueZero.ForEach((invalidWirelessLockIdItem) =>
                {
                    var invalidWirelessLockIdItemViewModel = viewModel.WirelessLockViewModel.Value.WirelessLockRowViewModelList
                       .FirstOrDefault(r => r.LicenseDoorItemModel == invalidWirelessLockIdItem);
                    context.AddFailure(new FluentValidation.Results.ValidationFailure($"LicenseDoorFormatValue", String.Format(SR.InvalidField, SR.ID))
                    {
                        CustomState = invalidWirelessLockIdItemViewModel.LicenseDoorItemModel
                    });
                });
            }
        }

        /// <summary>
        /// Requires SSID and passphrase to be both set or both empty. At most one failure is added:
        /// an SSID missing while a passphrase is present flags SSID, the reverse flags PassPhrase,
        /// and both empty or both filled add nothing.
        /// </summary>
        private void WiFiConfigurationValidation(ControllerViewModel viewModel,
            FluentValidation.Validators.CustomContext context)
        {
            // If the PasswordFormat field is NOT empty, but the SSID field is empty an error message shows. Or viceversa.
            if (String.IsNullOrEmpty(viewModel.ControllerModel.SSID) && !String.IsNullOrEmpty(viewModel.ControllerModel.PassPhrase))
            {
                // The message uses the invalid-field template with the SSID label, keyed to the
                // SSID property.
                context.AddFailure(new FluentValidation.Results.ValidationFailure($"SSID", String.Format(SR.InvalidField, SR.SSID)));
                return;
            }

            if (!String.IsNullOrEmpty(viewModel.ControllerModel.SSID) && String.IsNullOrEmpty(viewModel.ControllerModel.PassPhrase))
            {
                context.AddFailure(new FluentValidation.Results.ValidationFailure($"PassPhrase", String.Format(SR.InvalidField, SR.Password)));
                return;
            }
        }
    }
}
