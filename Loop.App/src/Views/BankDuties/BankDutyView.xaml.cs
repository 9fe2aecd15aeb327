/*
 * Gives several BankDuty properties three static helpers each inside the nested BindingAccessors
 * class: a getter that returns a (value, reached) tuple, a setter, and a source method that
 * returns the object whose property is read. Every getter and setter checks that the duty is
 * non-null first. When the duty is missing, a getter yields a default value with reached set to
 * false and a setter drops the write. The location name and address line go one level deeper
 * through RosterLocationDetails and check that object as well. Numbered variants repeat the same
 * property access, and no helper keeps state beyond the BankDuty passed in.
 */
using Loop.Core.Roster.Models.BankDuties;

namespace Loop.App.Views.BankDuties {

	[global::Xamarin.Forms.Xaml.XamlFilePath(@"Views/BankDuties/BankDutyView.xaml")]
    public partial class BankDutyView : global::Xamarin.Forms.ContentView {
        
        /// <summary>
        /// Holds no fields, so every helper depends only on its duty argument. Most properties
        /// appear as a Get, Set and Source trio sharing one name and one numeric suffix.
        /// </summary>
        private sealed class BindingAccessors {

			/// <summary>
			/// Returns the flag paired with true when the duty exists. For a null duty the result
			/// is default((bool, bool)), which is (false, false), so a caller must check the second
			/// item to tell a real false, (false, true), apart from an unreachable value.
			/// </summary>
			static (bool, bool) GetHasWorkTime(BankDuty duty) {
                // The local refers to the same object as duty: the null test is made on duty and
                // the read goes through the copy.
                BankDuty bankDuty = duty;
                // Casting to object makes this a plain reference comparison, which bypasses any ==
                // operator that BankDuty might overload.
                if ((object)duty != null)
					return (bankDuty.HasWorkTime, true);
				return default((bool, bool));
            }
			
			/// <summary>
			/// Assigns only when the duty exists. With a null duty the value is discarded without
			/// an exception, and nothing tells the caller whether the write took place.
			/// </summary>
			static void SetHasWorkTime(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.HasWorkTime = value;
            }
			
			/// <summary>
			/// Returns the duty itself because HasWorkTime is read directly from it, so a null duty
			/// comes back as null.
			/// </summary>
			static object HasWorkTimeSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Performs exactly the same read and null handling as GetHasWorkTime; only the suffix
			/// differs, which keeps each helper name distinct.
			/// </summary>
			static (bool, bool) GetHasWorkTime2(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.HasWorkTime, true);
				return default((bool, bool));
            }
			
			/// <summary>
			/// Writes the same HasWorkTime property as SetHasWorkTime, so the two setters cannot
			/// hold different values.
			/// </summary>
			static void SetHasWorkTime2(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.HasWorkTime = value;
            }
			
			static object HasWorkTimeSource2(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// For a null duty the result is (null, false), while a present duty whose WorkTime is
			/// null gives (null, true). The second item is therefore the only way to tell the two
			/// cases apart.
			/// </summary>
			static (string, bool) GetWorkTime(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.WorkTime, true);
				return default((string, bool));
            }
			
			/// <summary>
			/// The string is assigned exactly as given, null included, and only when the duty is
			/// non-null.
			/// </summary>
			static void SetWorkTime(BankDuty duty, string value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.WorkTime = value;
            }
			
			static object WorkTimeSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Same pattern for the rest-time flag. A null duty gives (false, false), and a duty
			/// with HasRestTime false gives (false, true).
			/// </summary>
			static (bool, bool) GetHasRestTime(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.HasRestTime, true);
				return default((bool, bool));
            }
			
			static void SetHasRestTime(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.HasRestTime = value;
            }
			
			static object HasRestTimeSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Identical in behaviour to GetHasRestTime; both read the same property from the same
			/// duty.
			/// </summary>
			static (bool, bool) GetHasRestTime2(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.HasRestTime, true);
				return default((bool, bool));
            }
			
			static void SetHasRestTime2(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.HasRestTime = value;
            }
			
			static object HasRestTimeSource2(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Reads RestTime as a string, returning (null, false) when there is no duty.
			/// </summary>
			static (string, bool) GetRestTime(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.RestTime, true);
				return default((string, bool));
            }
			
			/// <summary>
			/// Passes the string through unchanged; a null duty drops it silently.
			/// </summary>
			static void SetRestTime(BankDuty duty, string value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.RestTime = value;
            }
			
			static object RestTimeSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Returns OwningUnit with true for a present duty, even when OwningUnit itself is null
			/// or empty.
			/// </summary>
			static (string, bool) GetOwningUnit(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.OwningUnit, true);
				return default((string, bool));
            }
			
			static void SetOwningUnit(BankDuty duty, string value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.OwningUnit = value;
            }
			
			static object OwningUnitSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// IsCloudStaffDuty has four identically written getter, setter and source sets: this
			/// one and those with suffixes 2, 3 and 4, all touching the same property.
			/// </summary>
			static (bool, bool) GetIsCloudStaffDuty(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.IsCloudStaffDuty, true);
				return default((bool, bool));
            }
			
			static void SetIsCloudStaffDuty(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.IsCloudStaffDuty = value;
            }
			
			static object IsCloudStaffDutySource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Second of the four IsCloudStaffDuty getters; its result always equals
			/// GetIsCloudStaffDuty for the same duty.
			/// </summary>
			static (bool, bool) GetIsCloudStaffDuty2(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.IsCloudStaffDuty, true);
				return default((bool, bool));
            }
			
			static void SetIsCloudStaffDuty2(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.IsCloudStaffDuty = value;
            }
			
			static object IsCloudStaffDutySource2(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Reads through two references. A null duty and a duty whose RosterLocationDetails is
			/// null both return (null, false), while present details with a null LocationName
			/// return (null, true).
			/// </summary>
			static (string, bool) GetLocationName(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null) {
					// Details are read once into a local, so the null test and the LocationName
					// read act on the same object instead of evaluating the property twice.
					var locationDetails = bankDuty.RosterLocationDetails;
					if (locationDetails != null)
						return (locationDetails.LocationName, true);
				}
				return default((string, bool));
            }
			
			/// <summary>
			/// Writes into the details object, not into the duty. If either the duty or its
			/// RosterLocationDetails is null, the value is dropped.
			/// </summary>
			static void SetLocationName(BankDuty duty, string value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null) {
					var locationDetails = bankDuty.RosterLocationDetails;
					if (locationDetails != null)
						locationDetails.LocationName = value;
				}
            }
			
			/// <summary>
			/// Returns the duty, the first object on the path duty, then RosterLocationDetails,
			/// then LocationName.
			/// </summary>
			static object LocationNameSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Returns the nested details object, the second step on the LocationName path.
			/// Together with LocationNameSource this gives a source for each level of that path.
			/// </summary>
			static object LocationNameDetailsSource(BankDuty duty) {
				return duty.RosterLocationDetails;
			}

			/// <summary>
			/// Visibility-style flag for the grade long name. It is read separately from the
			/// GradeLongName string, so the flag and the text can disagree.
			/// </summary>
			static (bool, bool) GetDisplayGradeLongName(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.DisplayGradeLongName, true);
				return default((bool, bool));
            }
			
			static void SetDisplayGradeLongName(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.DisplayGradeLongName = value;
            }
			
			static object DisplayGradeLongNameSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Same read as GetDisplayGradeLongName, returning (false, false) for a null duty.
			/// </summary>
			static (bool, bool) GetDisplayGradeLongName2(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.DisplayGradeLongName, true);
				return default((bool, bool));
            }
			
			static void SetDisplayGradeLongName2(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.DisplayGradeLongName = value;
            }
			
			static object DisplayGradeLongNameSource2(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Returns GradeLongName whatever DisplayGradeLongName holds; these helpers do not link
			/// the two.
			/// </summary>
			static (string, bool) GetGradeLongName(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.GradeLongName, true);
				return default((string, bool));
            }
			
			static void SetGradeLongName(BankDuty duty, string value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.GradeLongName = value;
            }
			
			static object GradeLongNameSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Flag paired with GradeTypeName, following the same null rules as the other boolean
			/// getters.
			/// </summary>
			static (bool, bool) GetDisplayGradeTypeName(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.DisplayGradeTypeName, true);
				return default((bool, bool));
            }
			
			static void SetDisplayGradeTypeName(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.DisplayGradeTypeName = value;
            }
			
			static object DisplayGradeTypeNameSource(BankDuty duty) {
				return duty;
			}

			static (bool, bool) GetDisplayGradeTypeName2(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.DisplayGradeTypeName, true);
				return default((bool, bool));
            }
			
			static void SetDisplayGradeTypeName2(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.DisplayGradeTypeName = value;
            }
			
			static object DisplayGradeTypeNameSource2(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Returns the grade type name, or (null, false) with no duty.
			/// </summary>
			static (string, bool) GetGradeTypeName(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.GradeTypeName, true);
				return default((string, bool));
            }
			
			static void SetGradeTypeName(BankDuty duty, string value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.GradeTypeName = value;
            }
			
			static object GradeTypeNameSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Flag paired with GradeTypeCategoryName, read directly from the duty.
			/// </summary>
			static (bool, bool) GetDisplayGradeTypeCategoryName(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.DisplayGradeTypeCategoryName, true);
				return default((bool, bool));
            }
			
			static void SetDisplayGradeTypeCategoryName(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.DisplayGradeTypeCategoryName = value;
            }
			
			static object DisplayGradeTypeCategoryNameSource(BankDuty duty) {
				return duty;
			}

			static (bool, bool) GetDisplayGradeTypeCategoryName2(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.DisplayGradeTypeCategoryName, true);
				return default((bool, bool));
            }
			
			static void SetDisplayGradeTypeCategoryName2(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.DisplayGradeTypeCategoryName = value;
            }
			
			static object DisplayGradeTypeCategoryNameSource2(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Returns GradeTypeCategoryName with true whenever the duty exists.
			/// </summary>
			static (string, bool) GetGradeTypeCategoryName(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.GradeTypeCategoryName, true);
				return default((string, bool));
            }
			
			static void SetGradeTypeCategoryName(BankDuty duty, string value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.GradeTypeCategoryName = value;
            }
			
			static object GradeTypeCategoryNameSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// RequestID is read and written as a string. An empty RequestID from a present duty
			/// still returns true as the second item.
			/// </summary>
			static (string, bool) GetRequestID(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.RequestID, true);
				return default((string, bool));
            }
			
			static void SetRequestID(BankDuty duty, string value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.RequestID = value;
            }
			
			static object RequestIDSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Third IsCloudStaffDuty getter, identical to the first two.
			/// </summary>
			static (bool, bool) GetIsCloudStaffDuty3(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.IsCloudStaffDuty, true);
				return default((bool, bool));
            }
			
			static void SetIsCloudStaffDuty3(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.IsCloudStaffDuty = value;
            }
			
			static object IsCloudStaffDutySource3(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Fourth IsCloudStaffDuty getter; setting through SetIsCloudStaffDuty4 changes what
			/// all four getters return.
			/// </summary>
			static (bool, bool) GetIsCloudStaffDuty4(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.IsCloudStaffDuty, true);
				return default((bool, bool));
            }
			
			static void SetIsCloudStaffDuty4(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.IsCloudStaffDuty = value;
            }
			
			static object IsCloudStaffDutySource4(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Returns UnitSite, or (null, false) when the duty is null.
			/// </summary>
			static (string, bool) GetUnitSite(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.UnitSite, true);
				return default((string, bool));
            }
			
			static void SetUnitSite(BankDuty duty, string value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.UnitSite = value;
            }
			
			static object UnitSiteSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Block-duty flag, read with the same null guard as the other boolean getters.
			/// </summary>
			static (bool, bool) GetIsBlockDuty(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.IsBlockDuty, true);
				return default((bool, bool));
            }
			
			static void SetIsBlockDuty(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.IsBlockDuty = value;
            }
			
			static object IsBlockDutySource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Duplicate of GetIsBlockDuty over the same property.
			/// </summary>
			static (bool, bool) GetIsBlockDuty2(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.IsBlockDuty, true);
				return default((bool, bool));
            }
			
			static void SetIsBlockDuty2(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.IsBlockDuty = value;
            }
			
			static object IsBlockDutySource2(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Returns BlockReferenceNumber with true for any present duty, whatever IsBlockDuty
			/// holds.
			/// </summary>
			static (string, bool) GetBlockReferenceNumber(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.BlockReferenceNumber, true);
				return default((string, bool));
            }
			
			static void SetBlockReferenceNumber(BankDuty duty, string value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.BlockReferenceNumber = value;
            }
			
			static object BlockReferenceNumberSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Flag paired with the Speciality string below.
			/// </summary>
			static (bool, bool) GetHasSpeciality(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.HasSpeciality, true);
				return default((bool, bool));
            }
			
			static void SetHasSpeciality(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.HasSpeciality = value;
            }
			
			static object HasSpecialitySource(BankDuty duty) {
				return duty;
			}

			static (bool, bool) GetHasSpeciality2(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.HasSpeciality, true);
				return default((bool, bool));
            }
			
			static void SetHasSpeciality2(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.HasSpeciality = value;
            }
			
			static object HasSpecialitySource2(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Returns Speciality with true for a present duty, even when HasSpeciality is false.
			/// </summary>
			static (string, bool) GetSpeciality(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.Speciality, true);
				return default((string, bool));
            }
			
			static void SetSpeciality(BankDuty duty, string value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.Speciality = value;
            }
			
			static object SpecialitySource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Permission-style flag read directly from the duty, not from RosterLocationDetails,
			/// even though it governs address lines held in the details object.
			/// </summary>
			static (bool, bool) GetCanViewLocationAddressLines(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.CanViewLocationAddressLines, true);
				return default((bool, bool));
            }
			
			static void SetCanViewLocationAddressLines(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.CanViewLocationAddressLines = value;
            }
			
			static object CanViewLocationAddressLinesSource(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Same read as GetCanViewLocationAddressLines, returning (false, false) for a null
			/// duty.
			/// </summary>
			static (bool, bool) GetCanViewLocationAddressLines2(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null)
					return (bankDuty.CanViewLocationAddressLines, true);
				return default((bool, bool));
            }
			
			static void SetCanViewLocationAddressLines2(BankDuty duty, bool value) {
				BankDuty bankDuty = duty;
                if ((object)duty != null)
					bankDuty.CanViewLocationAddressLines = value;
            }
			
			static object CanViewLocationAddressLinesSource2(BankDuty duty) {
				return duty;
			}

			/// <summary>
			/// Two-level read like GetLocationName. A null duty or null details gives (null,
			/// false), and present details give AddressLine1 with true, whatever
			/// CanViewLocationAddressLines holds.
			/// </summary>
			static (string, bool) GetAddressLine1(BankDuty duty) {
                BankDuty bankDuty = duty;
                if ((object)duty != null) {
					// The details object is captured once so that the null test and the
					// AddressLine1 read refer to the same instance.
					var locationDetails = bankDuty.RosterLocationDetails;
					if (locationDetails != null)
						return (locationDetails.AddressLine1, true);
				}
				return default((string, bool));
            }
        }
    }
}
